/*
 * Reads and writes the MesGlobelParameters table, where each row holds a ControlName, a Value and
 * a ControlTag. Reads run through the inherited db object and map each row by column name with
 * ReaderHelper. The batch Add instead takes a connection and a transaction from CommonDAL, so a
 * whole list of rows is saved or dropped together. The batch write matches rows on ControlName,
 * while GetValue looks them up by ControlTag.
 */
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class MesGlobelParametersDAL:BaseDAL
    {
        /// <summary>
        /// 查询数据
        /// </summary>
        public List<MesGlobelParameters> Get()
        {
            List<MesGlobelParameters> lst = new List<MesGlobelParameters>();
            // There is no ORDER BY, so rows come back in whatever order the server returns them.
            // Only three columns are mapped; ModifyTime and UserID are not read into the result.
            string strSql = "select * from MesGlobelParameters";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            MesGlobelParameters retParam = new MesGlobelParameters();
                            retParam.ControlName = ReaderHelper.GetValue<string>(reader, "ControlName");
                            retParam.Value = ReaderHelper.GetValue<string>(reader, "Value");
                            retParam.ControlTag = ReaderHelper.GetValue<string>(reader, "ControlTag");
                            lst.Add(retParam);
                        }
                    }
                }
                return lst;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <returns></returns>
        public bool Add(List<MesGlobelParameters> lst)
        {
            bool ret = false;
            int nCount = 0;
            // Upsert keyed on ControlName: an existing row has its other four columns overwritten,
            // and otherwise a new row is inserted. Either branch normally reports one affected
            // row, and the count check below relies on that.
            string strSql = @"
if exists(select 1 from MesGlobelParameters where ControlName=@ControlName)
	update MesGlobelParameters set Value=@Value,ControlTag=@ControlTag,ModifyTime=@ModifyTime,UserID=@UserID where ControlName=@ControlName
else
	Insert MesGlobelParameters(ControlName,Value,ControlTag,ModifyTime,UserID) values(@ControlName,@Value,@ControlTag,@ModifyTime,@UserID)";
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = strSql;
                                cmd.Transaction = trans;
                                // The parameters are declared once without values and refilled for
                                // each list item, so one command object serves the whole loop.
                                db.AddInParameter(cmd, "@ControlName", DbType.String);
                                db.AddInParameter(cmd, "@Value", DbType.String);
                                db.AddInParameter(cmd, "@ControlTag", DbType.String);
                                db.AddInParameter(cmd, "@ModifyTime", DbType.DateTime);
                                db.AddInParameter(cmd, "@UserID", DbType.String);
                                SqlParameterCollection pc = cmd.Parameters;
                                foreach (MesGlobelParameters info in lst)
                                {
                                    pc["@ControlName"].Value = info.ControlName;
                                    pc["@Value"].Value = info.Value;
                                    pc["@ControlTag"].Value = info.ControlTag;
                                    pc["@ModifyTime"].Value =info.ModifyTime;
                                    pc["@UserID"].Value = info.UserId;
                                    // ExecuteNonQuery returns the rows this item touched. If
                                    // several rows share a ControlName, the update touches all of
                                    // them and the running total grows past the list size.
                                    nCount += cmd.ExecuteNonQuery();
                                }
                            }
                            // The batch commits only when the total equals the item count.
                            // Example: 3 items that each touch one row give 3 == 3 and commit. If
                            // one update hits two rows, the total is 4, the whole batch is rolled
                            // back and false is returned. An empty list gives 0 == 0 and returns
                            // true.
                            ret = nCount == lst.Count;
                            if (ret)
                                trans.Commit();
                            else
                                trans.Rollback();
                        }
                        catch
                        {
                            // Any exception inside the loop undoes every row already written in
                            // this call, then goes back to the caller.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// 根据tag查询值
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public string GetValue(string tag)
        {
            // The lookup is by ControlTag, not ControlName. If several rows share a tag, the first
            // row read is returned, and the query sets no order among them.
            string strSql = "select Value from MesGlobelParameters where ControlTag=@tag";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(cmd, "@tag", DbType.String, tag);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // A tag with no row gives string.Empty rather than null.
                        if (reader.Read())
                        {
                            return ReaderHelper.GetValue<string>(reader, "Value"); ;
                        }
                        else
                            return string.Empty;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
