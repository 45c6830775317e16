// Wrapper that lets System.Data.SQLite.EF6 1.0.115.5 run on System.Data.SQLite 2.0.4.
// It hands all to the real provider services but for two points:
// - the provider's manifest constructor parses its token through SQLiteConnection.ParseConnectionString(string,bool,bool),
//   which 2.0.4 no longer has; the manifest is built here through the four-argument form that 2.0.4 keeps;
// - its update and insert SQL checks last_rows_affected(), which plain SQLite names changes().
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Stubs
{
    public sealed class SQLiteProviderServicesWrapper : DbProviderServices
    {
        public static readonly SQLiteProviderServicesWrapper Instance = new SQLiteProviderServicesWrapper();

        private const BindingFlags Internal = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        private readonly DbProviderServices inner;

        private SQLiteProviderServicesWrapper()
        {
            inner = (DbProviderServices)typeof(SQLiteProviderFactory).Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderServices")
                .GetField("Instance", Internal).GetValue(null);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return inner.GetProviderManifestToken(connection);
        }

        // Does what the manifest's constructor does, with the token parsed through the four-argument form.
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            Type manifestType = inner.GetType().Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest");
            object manifest = FormatterServices.GetUninitializedObject(manifestType);
            object xml = manifestType.GetMethod("GetProviderManifest", Internal).Invoke(null, null);
            typeof(DbXmlEnabledProviderManifest).GetConstructor(Internal, null, new[] { typeof(XmlReader) }, null)
                .Invoke(manifest, new[] { xml });
            object options = typeof(SQLiteConnection).GetMethod("ParseConnectionString", Internal, null, new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) }, null)
                .Invoke(null, new object[] { manifestToken, false, true, false });
            manifestType.GetMethod("SetFromOptions", Internal).Invoke(manifest, new[] { options });
            return (DbProviderManifest)manifest;
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand command = inner.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            command.CommandText = command.CommandText.Replace("last_rows_affected()", "changes()");
            return CreateCommandDefinition(command);
        }
    }
}
