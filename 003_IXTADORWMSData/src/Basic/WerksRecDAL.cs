/*
 * Lists plant codes: Get reads every Werks value from T_Werks and wraps each in a WerksRec, in
 * whatever order the database returns, since the query has no ORDER BY.
 */
using IXTADOR.WMS.Entity.Basic;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class WerksRecDAL : BaseDAL
    {
        public IList<WerksRec> Get()
        {
            IList<WerksRec> lst = new List<WerksRec>();
            string sql = @"select Werks from T_Werks ";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            WerksRec obj = new WerksRec();
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            // An empty table yields an empty list rather than null. A database error is rethrown
            // to the caller unchanged.
            return lst;
        }
    }
}
