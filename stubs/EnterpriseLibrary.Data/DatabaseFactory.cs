// Stand-in for Enterprise Library Data's DatabaseFactory: reads the default database named in the
// dataConfiguration section (or the only connection string) from the application's config file.
using System.Configuration;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        public static Database CreateDatabase()
        {
            return new SqlDatabase(ConfigurationManager.ConnectionStrings[DefaultDatabaseName()].ConnectionString);
        }

        private static string DefaultDatabaseName()
        {
            string file = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            if (System.IO.File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement node = doc.SelectSingleNode("/configuration/dataConfiguration") as XmlElement;
                if (node != null && node.HasAttribute("defaultDatabase"))
                {
                    return node.GetAttribute("defaultDatabase");
                }
            }
            return ConfigurationManager.ConnectionStrings[ConfigurationManager.ConnectionStrings.Count - 1].Name;
        }
    }
}
