/*
 * Maintains M2.LblTemplStd, whose rows pair a Client with a TemplTypeId, and offers a hard delete
 * for M2.LblTemplStdDetail rows. Get lists active rows, newest first. Add upserts keyed on Client,
 * and Delete soft-deletes by TemplTypeId; both run inside the caller's SqlTransaction. The Delete
 * overload taking a detail runs on its own command without a transaction.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class LblTemplStdDAL:BaseDAL
    {
        /// <summary>
        /// Returns rows with RetState = 1, newest CreateTime first. A null or empty vClientName
        /// lists every client; otherwise only rows whose Client equals it are returned. An empty
        /// list means nothing matched.
        /// </summary>
        public IList<LblTemplStd> Get(string vClientName)
        {
            IList<LblTemplStd> lstRst = new List<LblTemplStd>();
            StringBuilder sbSql = new StringBuilder(@"SELECT   TemplTypeId, Client, RetState, CreateTime, UserId, Remark
FROM      M2.LblTemplStd
WHERE   RetState=1");
            var has = !string.IsNullOrEmpty(vClientName);

            if (has)
            {
                sbSql.Append(" and Client = @Client");
                
            }
            // ORDER BY must follow every WHERE condition, so it is appended last; the newline
            // separates it from the filter text.
            sbSql.Append("\n ORDER BY CreateTime DESC;");
         

            using (DbCommand cmd = db.GetSqlStringCommand(sbSql.ToString()))
            {
                try
                {
                    if (has)
                    {
                        // The parameter is bound only when its placeholder was appended, keeping
                        // the SQL text and the bindings in step.
                        db.AddInParameter(cmd, "@Client", System.Data.DbType.String, vClientName);
                    }
                    

                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            LblTemplStd model = new LblTemplStd();
                            model.TemplTypeId = ReaderHelper.GetValue<Guid>(reader, "TemplTypeId");
                            model.Client = ReaderHelper.GetValue<string>(reader, "Client");
                            model.RetState = ReaderHelper.GetValue<bool>(reader, "RetState");
                            model.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            model.UserId = ReaderHelper.GetValue<string>(reader, "UserId");
                            model.Remark = ReaderHelper.GetValue<string>(reader, "Remark");
                            lstRst.Add(model);
                          
                        }
                        
                    }

                }
                catch
                {
                    throw;
                }
            }

            return lstRst;
        }


        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        public bool Add(SqlTransaction trans,  LblTemplStd obj)
        {
            string strSql = @"if (not exists(select 1 from M2.LblTemplStd where Client=@Client))
begin
	INSERT INTO M2.LblTemplStd
					(TemplTypeId, Client, RetState, CreateTime, UserId, Remark)
	VALUES   (@TemplTypeId,@Client, 1, GETDATE(),@UserId,@Remark)
END
ELSE
BEGIN
	UPDATE  M2.LblTemplStd
	SET         Client =@Client, RetState = 1, 
					CreateTime = GETDATE(), UserId = @UserId, Remark = @Remark
	WHERE   (Client = @Client)
END ";
            
            // Runs on the caller's connection and transaction; the connection must be open, and
            // commit or rollback is left to the caller.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.Transaction = trans;

                db.AddInParameter(cmd, "@TemplTypeId", System.Data.DbType.Guid, obj.TemplTypeId);
                db.AddInParameter(cmd, "@Client", System.Data.DbType.String, obj.Client);
                db.AddInParameter(cmd, "@RetState", System.Data.DbType.Boolean, obj.RetState);
                db.AddInParameter(cmd, "@UserId", System.Data.DbType.String, obj.UserId);
                db.AddInParameter(cmd, "@Remark", System.Data.DbType.String, obj.Remark);


                try
                {
                    return cmd.ExecuteNonQuery() >0;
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
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(SqlTransaction trans, LblTemplStd obj)
        {
            string strSql = @"UPDATE  M2.LblTemplStd
        SET        RetState = 0, CreateTime = GETDATE(), UserId = @UserId, Remark = @Remark
        WHERE   (TemplTypeId = @TemplTypeId)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.Transaction = trans;

                db.AddInParameter(cmd, "@TemplTypeId", System.Data.DbType.Guid, obj.TemplTypeId);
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
        /// Physically removes the detail rows whose TemplName and TemplPath both match, on its own
        /// command outside any transaction; unlike the soft deletes, these rows are gone. Returns
        /// true if at least one row was deleted.
        /// </summary>
        public bool Delete(LblTemplStdDetail obj)
        {
            string strSql = @"delete M2.LblTemplStdDetail where TemplName=@TemplName and TemplPath=@TemplPath";

            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                db.AddInParameter(cmd, "@TemplName", System.Data.DbType.String, obj.TemplName);
                db.AddInParameter(cmd, "@TemplPath", System.Data.DbType.String, obj.TemplPath);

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
