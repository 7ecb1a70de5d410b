/*
 * Stores the list of recipient addresses linked to a sender record by SendEmailID. The class works
 * with plain SqlClient objects instead of BaseDAL. Reads open their own connection through
 * CommonDAL.GetConnection, while writes run on the connection and transaction passed in by the
 * caller. The two reads return the same rows, either as full objects or as address strings alone.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class ReceiveEmailInfoDAL
    {
        /// <summary>
        /// Returns one ReceiveEmailInfo per stored recipient of the sender, or an empty list when
        /// there are none.
        /// </summary>
        public List<ReceiveEmailInfo> Get(Guid sendEmailID)
        {
            List<ReceiveEmailInfo> list = new List<ReceiveEmailInfo>();
            string cmdText = "select SendEmailID,ReceiveEmail from ReceiveEmailInfo where SendEmailID=@sendEmailID ";
            try
            {
                using (SqlConnection cnn = CommonDAL.GetConnection())
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = cmdText;
                        cmd.Parameters.AddWithValue("@sendEmailID", sendEmailID);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ReceiveEmailInfo item = new ReceiveEmailInfo();
                                item.SendEmailID = ReaderHelper.GetValue<Guid>(dr, "SendEmailID");
                                item.ReceiveEmail = ReaderHelper.GetValue<string>(dr, "ReceiveEmail");
                                list.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }
        /// <summary>
        /// Inserts every item in the list inside the caller's transaction. One command is reused:
        /// its two parameters are declared once and their values are overwritten before each
        /// execution, which gives one INSERT per item. An empty list inserts nothing. The method
        /// returns true whenever no exception is thrown.
        /// </summary>
        public bool Add(SqlTransaction trans, List<ReceiveEmailInfo> list)
        {
            string cmdText = "Insert ReceiveEmailInfo(SendEmailID,ReceiveEmail) values(@SendEmailID,@ReceiveEmail) ";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    cmd.Parameters.Add("@SendEmailID", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@ReceiveEmail", SqlDbType.VarChar);
                    var paras = cmd.Parameters;
                    foreach (ReceiveEmailInfo item in list)
                    {
                        paras["@SendEmailID"].Value = item.SendEmailID;
                        paras["@ReceiveEmail"].Value = item.ReceiveEmail;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Removes every recipient of the sender in the caller's transaction. Returns true even
        /// when no rows matched.
        /// </summary>
        public bool Delete(SqlTransaction trans, Guid SendEmailID)
        {
            string cmdText = "delete ReceiveEmailInfo where SendEmailID=@SendEmailID ";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    cmd.Parameters.AddWithValue("@SendEmailID",SendEmailID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Same filter as Get, but it returns the address strings alone, in the order the reader
        /// yields them.
        /// </summary>
        public List<string> GetMailStrList(Guid sendEmailID)
        {
            List<string> strlist = new List<string>();
            string selectStr = "select ReceiveEmail from ReceiveEmailInfo where SendEmailID=@sendEmailID ";
            try
            {
                using (SqlConnection cnn = CommonDAL.GetConnection())
                {
                    using (SqlCommand cmd = cnn.CreateCommand())
                    {
                        cmd.CommandText = selectStr;
                        cmd.Parameters.AddWithValue("@sendEmailID", sendEmailID);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                strlist.Add(ReaderHelper.GetValue<string>(dr, "ReceiveEmail"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strlist;
        }
    }
}
