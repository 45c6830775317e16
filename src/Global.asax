<%@ Application Codebehind="Global.asax.cs" Inherits="melveRex.MvcApplication" Language="C#" %>
