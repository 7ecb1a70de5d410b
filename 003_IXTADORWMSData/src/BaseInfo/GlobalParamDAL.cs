/*
 * Reads and writes rows of the M2.GlobelParam table, a store of named settings. Get lists active
 * rows (RetState = 1) with an optional name filter and an optional type filter. The private
 * GetGlobelParam fetches one row by name whatever its RetState, and reports problems through an
 * out exception instead of throwing. Every GetName* overload builds on GetGlobelParam, and the
 * typed ones parse its ParamValue. Add upserts a batch inside the caller's SqlTransaction, while
 * Delete and Delete_All soft-delete rows by setting RetState to 0.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class GlobalParamDAL:BaseDAL
    {
        /// <summary>
        /// 静态实例
        /// </summary>
        public static GlobalParamDAL Instance = new GlobalParamDAL();

        /// <summary>
        /// Returns active parameters. A null or empty vParamName means no name filter, and a
        /// vRecType of 0 (the default) or below means no type filter. For example, Get(null)
        /// returns every row with RetState = 1, while Get("X", 2) adds both conditions. Returns an
        /// empty list when nothing matches.
        /// </summary>
        public IList<GlobalParam> Get(string vParamName, int vRecType = 0)
        {
            IList<GlobalParam> lstRst = new List<GlobalParam>();
            StringBuilder sbSql = new StringBuilder(@"SELECT   ParamName, ParamValue, CreateTime, UserId, RecType, Remark
FROM      M2.GlobelParam
WHERE   (RetState = 1)");
            // These flags decide both the SQL text and which parameters are bound, so the two must
            // stay in step: a placeholder appended without its parameter makes SQL Server reject
            // the command.
            var hasParamName = !string.IsNullOrEmpty(vParamName);

            if (hasParamName)
            {
                sbSql.Append(" and ParamName = @ParamName");
            }

            bool hasRecType = vRecType > 0;
            if (hasRecType)
            {
                sbSql.Append("  AND (RecType = @RecType)");
            }


            // The using block disposes the command even when binding or reading throws.
            using (DbCommand cmd = db.GetSqlStringCommand(sbSql.ToString()))
            {
                try
                {
                    if (hasParamName)
                    {
                        db.AddInParameter(cmd, "@ParamName", System.Data.DbType.String, vParamName);
                    }
                    if (hasRecType)
                    {
                        db.AddInParameter(cmd, "@RecType", System.Data.DbType.Int32, vRecType);
                    }


                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            GlobalParam model = new GlobalParam();
                            model.ParamName = ReaderHelper.GetValue<string>(reader, "ParamName");
                            model.ParamValue = ReaderHelper.GetValue<string>(reader, "ParamValue");
                            // RetState is not selected; it is set to true because the WHERE clause
                            // only admits rows with RetState = 1.
                            model.RetState = true;
                            model.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            model.UserId = ReaderHelper.GetValue<string>(reader, "UserId");
                            model.RecType = ReaderHelper.GetValue<int>(reader, "RecType");
                            model.Remark = ReaderHelper.GetValue<string>(reader, "Remark");
                            lstRst.Add(model);
                        }
                    }

                }
                catch
                {
                    // Rethrows unchanged, so database errors reach the caller with their original
                    // stack trace.
                    throw;
                }
            }

            return lstRst;
        }

        /// <summary>
        /// Looks up one parameter by name and never throws for database errors: failures come back
        /// in outEx, and a model is still returned. The query has no RetState filter, so a
        /// soft-deleted row is also found, with RetState false.
        /// </summary>
        private GlobalParam GetGlobelParam(string vParamName, out Exception outEx)
        {
            outEx = null;
            GlobalParam model = new GlobalParam();
            // Default result: for an empty name or a missing row, the caller gets this model with
            // RecType 0 and whatever ParamValue a new GlobalParam holds.
            model.RecType = 0;

            string strSql = @"SELECT   ParamValue, RetState, RecType
FROM      M2.GlobelParam
WHERE   (ParamName = @ParamName)";

            var hasParamName = !string.IsNullOrEmpty(vParamName);


            if (hasParamName)
            {
                strSql += " and ParamName = @ParamName";
            }
            else
            {
                // An empty name returns at once with outEx still null, so outEx alone does not
                // distinguish it from a successful lookup.
                return model;
            }

            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                try
                {
                    if (hasParamName)
                    {
                        //不需要转换成base64
                        db.AddInParameter(cmd, "@ParamName", System.Data.DbType.String, vParamName);
                    }
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        // Only the first row is used, and ParamName comes from the argument rather
                        // than from the result.
                        if (reader.Read())
                        {
                            model.ParamName = vParamName;
                            model.ParamValue = ReaderHelper.GetValue<string>(reader, "ParamValue");
                            model.RetState = ReaderHelper.GetValue<bool>(reader, "RetState");
                            model.RecType = ReaderHelper.GetValue<int>(reader, "RecType");
                        }
                        else
                        {
                            // For a missing row, outEx carries a message and
                            // Data[GlobalParam.RecIsExist] = false. This lets a caller tell "not
                            // found" apart from a database failure, whose exception has no such
                            // entry.
                            outEx = new Exception("获取参数不存在");
                            outEx.Data.Add(GlobalParam.RecIsExist, false);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Both catch blocks keep only the message text of the failure; the original
                    // exception object is not attached to outEx.
                    outEx = new Exception("获取参数" + Environment.NewLine + ex.Message);
                }
                catch (Exception ex)
                {
                    outEx = new Exception("获取参数" + Environment.NewLine + ex.Message);
                }
            }

            return model;
        }

        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="vParamName"></param>
        /// <returns></returns>
        public string GetName(string vParamName)
        {
            Exception ex = null;
            return GetGlobelParam(vParamName, out ex).ParamValue;
        }
        /// <summary>
        /// 获取参数信息转换成base64的值
        /// </summary>
        /// <param name="vParamName"></param>
        /// <param name="base64"></param>
        /// <param name="outEx"></param>
        /// <returns></returns>
        public string GetName(string vParamName, bool base64, out Exception outEx)
        {
            outEx = null;
            GlobalParam model = GetGlobelParam(vParamName, out outEx);
            if (base64 && !string.IsNullOrEmpty(model.ParamValue?.Trim()))
            {
                byte[] bytes = Convert.FromBase64String(model.ParamValue.Trim());
                model.ParamValue = Encoding.ASCII.GetString(bytes, 0, bytes.Length);
            }

            return model.ParamValue;
        }
        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="vParamName"></param>
        /// <returns></returns>
        public bool GetNameBool(string vParamName)
        {
            Exception ex = null;
            return bool.Parse(GetGlobelParam(vParamName, out ex).ParamValue);
        }
        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="vParamName"></param>
        /// <returns></returns>
        public decimal GetNameDec(string vParamName)
        {
            Exception ex = null;
            return decimal.Parse(GetGlobelParam(vParamName, out ex).ParamValue);
        }
        /// <summary>
        /// 获取参数信息
        /// </summary>
        /// <param name="vParamName"></param>
        /// <returns></returns>
        public DateTime GetNameDateTime(string vParamName)
        {
            Exception ex = null;
            return DateTime.Parse(GetGlobelParam(vParamName, out ex).ParamValue);
        }

        
        /// <summary>
        /// 新增
        /// 支持批量运算
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="lst"></param>
        public bool Add(SqlTransaction trans, IList<GlobalParam> lst)
        {
            string strSql = @"IF NOT EXISTS(SELECT 1 FROM M2.GlobelParam WHERE (ParamName = @ParamName))
BEGIN
    INSERT INTO M2.GlobelParam
                (ParamName, ParamValue, RetState, CreateTime, UserId, RecType, Remark)
    VALUES   (@ParamName,@ParamValue, 1, GETDATE(),@UserId,@RecType,@Remark)
END
ELSE
BEGIN
    UPDATE  M2.GlobelParam
    SET         ParamValue = @ParamValue, RetState = 1, CreateTime = GETDATE(), UserId = @UserId, RecType = @RecType, 
                    Remark = @Remark
    WHERE   (ParamName = @ParamName)
END
";
            // The command joins the caller's connection and transaction. The connection must
            // already be open, and commit or rollback stays with the caller.
            SqlConnection conn = trans.Connection;
            int rst = 0;
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.Transaction = trans;

                // Parameters are declared once with their types; the loop only reassigns Value, so
                // every item runs the same command.
                db.AddInParameter(cmd, "@ParamName", System.Data.DbType.String);
                db.AddInParameter(cmd, "@ParamValue", System.Data.DbType.String);
                db.AddInParameter(cmd, "@UserId", System.Data.DbType.String);
                db.AddInParameter(cmd, "@RecType", System.Data.DbType.Int32);
                db.AddInParameter(cmd, "@Remark", System.Data.DbType.String);

                foreach (GlobalParam obj in lst)
                {
                    cmd.Parameters["@ParamName"].Value = obj.ParamName;
                    cmd.Parameters["@ParamValue"].Value = obj.ParamValue;
                    cmd.Parameters["@UserId"].Value = obj.UserId ;
                    // A RecType of 0 or less is replaced by GlobalParam.tString before storing.
                    cmd.Parameters["@RecType"].Value = obj.RecType>0? obj.RecType :GlobalParam.tString;
                    // A null Remark must be sent as DBNull.Value, because ADO.NET treats a
                    // parameter whose Value is null as not supplied.
                    cmd.Parameters["@Remark"].Value = (object)obj.Remark ?? DBNull.Value;


                    try
                    {
                        rst += cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        // The first failing item rethrows. Earlier items persist only if the
                        // caller still commits the transaction.
                        throw;
                    }
                }

            }

            return rst >= lst.Count;
        }

        /// <summary>
        /// 删除-事务
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete_All(SqlTransaction trans, GlobalParam obj)
        {
            string strSql = @"UPDATE  M2.GlobelParam
SET        RetState = 0, CreateTime = GETDATE(), UserId = @UserId, Remark = @Remark;";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.Transaction = trans;

                db.AddInParameter(cmd, "@UserId", System.Data.DbType.String, obj.UserId);
                db.AddInParameter(cmd, "@Remark", System.Data.DbType.String, obj.Remark);

                try
                {
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(GlobalParam obj)
        {
            string strSql = @"UPDATE  M2.GlobelParam
SET        RetState = 0, CreateTime = GETDATE(), UserId = @UserId, Remark = @Remark
WHERE   (ParamName = @ParamName);";

            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                db.AddInParameter(cmd, "@ParamName", System.Data.DbType.String, obj.ParamName);
                db.AddInParameter(cmd, "@UserId", System.Data.DbType.String, obj.UserId);
                db.AddInParameter(cmd, "@Remark", System.Data.DbType.String, obj.Remark);


                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

    
    }
}
