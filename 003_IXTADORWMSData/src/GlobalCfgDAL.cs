/*
 * Reads one configuration value from the GlobalCfg table by key.
 */
using System;
using System.Data.Common;
using System.Data;

namespace IXTADOR.WMS.Data
{
    public class GlobalCfgDAL : BaseDAL
    {
        public string GetCfgValue(string cfgKey, out bool isExists)
        {
            string cfgValue = string.Empty;
            string sql = "SELECT CfgValue FROM GlobalCfg WHERE CfgKey = @key";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@key", DbType.String, cfgKey);
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    // The assignment inside the condition sets isExists from Read. A missing key
                    // returns an empty string with isExists false, while a NULL CfgValue returns
                    // null with isExists true.
                    if (isExists = reader.Read())
                    {
                        cfgValue = ReaderHelper.GetValue<string>(reader, 0);
                    }
                }
            }
            return cfgValue;
        }
    }
}
