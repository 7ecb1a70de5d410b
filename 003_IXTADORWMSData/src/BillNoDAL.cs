/*
 * Hands out running counters stored in the BillNo table, keyed by business name and date or by
 * name alone. Each method opens its own connection and transaction and runs one batch. The batch
 * adds count to the stored counter, or creates the row with count as its first value, then reads
 * the new counter back. The method then commits, or on any error rolls back and rethrows. A stored
 * counter of 5 with count 3 returns 8.
 */
using IXTADOR.WMS.Common;
using System;
using System.Data;
using System.Data.SqlClient;



namespace IXTADOR.WMS.Data
{
    public class BillNoDAL
    {
        /// <summary>
        /// The UPDLOCK, HOLDLOCK hint keeps the checked key or key range locked until commit, so
        /// two callers with the same date and name cannot both take the INSERT branch or read back
        /// the same total.
        /// </summary>
        public static int GetMaxIdx(DateTime bizDate, string bizName, int count)
        {
            //先把值取出来
            const string sql = @"IF EXISTS (SELECT [Counter] FROM BillNo WITH (UPDLOCK, HOLDLOCK) WHERE BizDate = @bizDate AND BizName = @bizName)
	UPDATE BillNo SET [Counter]=[Counter]+@count WHERE BizDate = @bizDate AND BizName = @bizName
ELSE
	INSERT INTO BillNo(RowID, BizName, BizDate, [Counter]) VALUES(NEWID(), @bizName, @bizDate, @count);
SELECT [Counter] FROM BillNo WHERE BizDate = @bizDate AND BizName = @bizName";

            int result = 0;

            using (SqlConnection connect = CommonDAL.GetConnection())
            {
                using (SqlTransaction trans = connect.BeginTransaction())
                {
                    using (SqlCommand cmd = connect.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@bizDate", bizDate);
                        cmd.Parameters.AddWithValue("@bizName", bizName);
                        cmd.Parameters.AddWithValue("@count", count);

                        try
                        {
                            // The reader is disposed before Commit because SqlClient will not
                            // commit while a reader on the connection is still open.
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    result = ReaderHelper.GetValue<int>(reader, "Counter");
                                }
                            }

                            trans.Commit();

                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works like GetMaxIdx but matches on BizName only, and an inserted row gets no BizDate
        /// from this batch. If several rows share the name, all of them are incremented and the
        /// result comes from the first row read.
        /// </summary>
        public static int GetMax(string bizName, int count)
        {
            //先把值取出来
            const string sql = @"IF EXISTS (SELECT [Counter] FROM BillNo WITH (UPDLOCK, HOLDLOCK) WHERE BizName = @bizName)
	UPDATE BillNo SET [Counter]=[Counter]+@count WHERE    BizName = @bizName
ELSE
	INSERT INTO BillNo(RowID, BizName, [Counter]) VALUES(NEWID(), @bizName, @count);
SELECT [Counter] FROM BillNo  WHERE   BizName = @bizName";

            int result = 0;

            using (SqlConnection connect = CommonDAL.GetConnection())
            {
                using (SqlTransaction trans = connect.BeginTransaction())
                {
                    using (SqlCommand cmd = connect.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandText = sql;

                        cmd.Parameters.AddWithValue("@bizName", bizName);
                        cmd.Parameters.AddWithValue("@count", count);

                        try
                        {
                            using (SqlDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    result = ReaderHelper.GetValue<int>(reader, "Counter");
                                }
                            }

                            trans.Commit();

                        }
                        catch
                        {
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }

            return result;
        }



    }//end of BillNoDAL

   

}
