/*
 * Loads every file stored for one client version ID from UT_CEFile and returns each file's name
 * and raw bytes. VersionID on each item is copied from the argument, and an unknown ID gives an
 * empty list.
 */
using IXTADOR.WMS.Entity.Version;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Version
{
    public class CEFileDAL : BaseDAL
    {
        public IList<CEFile> GetFiles(System.Guid version)
        {
            IList<CEFile> ret = new List<CEFile>();
            string sqlString = @"Select FileName, BIN From UT_CEFile Where VersionID = @vid";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@vid", System.Data.DbType.Guid, version);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CEFile item = new CEFile();
                            item.VersionID = version;
                            item.FileName = ReaderHelper.GetValue<string>(reader, "FileName");
                            // BIN is read whole into a byte array, so the contents of every
                            // returned file are held in memory together.
                            item.BIN = ReaderHelper.GetValue<byte[]>(reader, "BIN");
                            ret.Add(item);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return ret;
        }
    }
}
