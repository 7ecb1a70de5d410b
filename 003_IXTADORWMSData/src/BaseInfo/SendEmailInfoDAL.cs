/*
 * Reads and saves sender account records (address, password and purpose) in SendEmailInfo. Get
 * looks up a record by its purpose on its own connection from CommonDAL.GetConnection. Add inserts
 * or updates a record by RowID inside the caller's transaction.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class SendEmailInfoDAL
    {
        /// <summary>
        /// Returns the first record whose UsesFor matches, or null when none matches. With TOP 1
        /// and no ORDER BY, the row chosen among several matches depends on the database.
        /// </summary>
        public SendEmailInfo Get(string usesFor)
        {
            SendEmailInfo obj = null;
            string cmdText = "select top 1 * from SendEmailInfo where UsesFor=@usesFor ";
            try
            {
                using (SqlConnection cnn = CommonDAL.GetConnection())
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = cmdText;
                        cmd.Parameters.AddWithValue("@usesFor", usesFor);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                obj = new SendEmailInfo();
                                obj.RowID = ReaderHelper.GetValue<Guid>(dr, "RowID");
                                obj.SendEmail = ReaderHelper.GetValue<string>(dr, "SendEmail");
                                obj.SendPwd = ReaderHelper.GetValue<string>(dr, "SendPwd");
                                obj.UsesFor = ReaderHelper.GetValue<string>(dr, "UsesFor");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return obj;
        }
        /// <summary>
        /// Saves by RowID in a single batch: it inserts when no row has that RowID, and otherwise
        /// updates the address and password. UsesFor is written only on insert, so an existing row
        /// keeps its purpose. Returns true when the statement that ran affected a row.
        /// </summary>
        public bool Add(SqlTransaction trans, SendEmailInfo obj)
        {
            string cmdText = @"if not exists(select 1 from SendEmailInfo where RowID=@RowID)
	Insert SendEmailInfo(RowID,SendEmail,SendPwd,UsesFor) values(@RowID,@SendEmail,@SendPwd,@UsesFor)
else
	Update SendEmailInfo set SendEmail=@SendEmail,SendPwd=@SendPwd where RowID=@RowID";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    cmd.Parameters.AddWithValue("@RowID", obj.RowID);
                    cmd.Parameters.AddWithValue("@SendEmail", obj.SendEmail);
                    cmd.Parameters.AddWithValue("@SendPwd", obj.SendPwd);
                    cmd.Parameters.AddWithValue("@UsesFor", obj.UsesFor);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
