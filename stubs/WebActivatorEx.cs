// Stand-in for WebActivatorEx, which no registry here serves: ASP.NET runs ActivationManager.Run
// before the application starts; it calls every method that an assembly names with
// PreApplicationStartMethodAttribute, and those named with ApplicationShutdownMethodAttribute
// when the application's domain unloads.
using System;
using System.Reflection;
using System.Web.Compilation;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class BaseActivationMethodAttribute : Attribute
    {
        protected BaseActivationMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; private set; }

        public string MethodName { get; private set; }

        public void InvokeMethod()
        {
            Type.GetMethod(MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        /// <summary>
        /// Unlike WebActivatorEx, this stub has no PostApplicationStartMethodAttribute and no Order
        /// property, so start methods run in the order the assemblies and their attributes are
        /// returned.
        /// </summary>
        public static void Run()
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
            {
                foreach (PreApplicationStartMethodAttribute start in assembly.GetCustomAttributes(typeof(PreApplicationStartMethodAttribute), false))
                {
                    start.InvokeMethod();
                }
                foreach (ApplicationShutdownMethodAttribute stop in assembly.GetCustomAttributes(typeof(ApplicationShutdownMethodAttribute), false))
                {
                    AppDomain.CurrentDomain.DomainUnload += (sender, e) => stop.InvokeMethod();
                }
            }
        }
    }
}
