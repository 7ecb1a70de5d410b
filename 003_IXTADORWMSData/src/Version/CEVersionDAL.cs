/*
 * Finds the most recently published version for a client type in UT_CEVersion.
 */
using IXTADOR.WMS.Entity.Version;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Version
{
    public class CEVersionDAL : BaseDAL
    {
        public CEVersion GetLatestVersion(int clientType, out bool isExists)
        {
            CEVersion ret = new CEVersion();
            // Rows are sorted newest PubTime first and only the first one is read, so older
            // versions are ignored.
            string sqlString = @"Select VersionID, PubTime From UT_CEVersion  Where ClientType=@1 Order By PubTime Desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@1", System.Data.DbType.Int32, clientType);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // When no version exists for the type, isExists is false and the method
                        // returns an empty CEVersion with default fields, not null.
                        isExists = reader.Read();
                        if (isExists)
                        {
                            ret.VersionID = ReaderHelper.GetValue<System.Guid>(reader, "VersionID");
                            ret.ClientType = clientType;
                            ret.PubTime = ReaderHelper.GetValue<System.DateTime>(reader, "PubTime");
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
