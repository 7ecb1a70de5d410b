/*
 * Reads and upserts rows of M2.LblTemplStdDetail that belong to one template type. Get takes a
 * LblTemplStd whose TemplTypeId, plus the optional RecType_Sel and TemplName_Sel, act as the query
 * filter. It returns active detail rows, image bytes included, joined to T_User for the user name.
 * Add writes a batch keyed on rowId inside the caller's SqlTransaction, reusing one parameter set
 * for every item.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class LblTemplStdDetailDAL:BaseDAL
    {
        /// <summary>
        /// The argument serves only as a filter holder: TemplTypeId is always applied, RecType_Sel
        /// only when above 0, and TemplName_Sel only when non-empty. For example, RecType_Sel = 0
        /// with TemplName_Sel = null lists every active detail of the type. The inner join to
        /// T_User drops detail rows whose UserId has no match there.
        /// </summary>
        public List<LblTemplStdDetail> Get(LblTemplStd vPrdtType)
        {
            string strSql = @"SELECT   A.rowId, A.TemplName, A.TemplPath,A.RecType, A.RetState, A.CreateTime, B.UserName,A.UserId, A.Remark, A.ImageData
FROM      M2.LblTemplStdDetail AS A inner join T_User as B on A.UserId=B.UserID 
WHERE   (RetState = 1) and TemplTypeId=@TemplTypeId";
            var bHasRecType = vPrdtType.RecType_Sel>0;
            if (bHasRecType)
            {
                strSql += " and RecType = @RecType";
            }
            var bHas = !string.IsNullOrEmpty(vPrdtType.TemplName_Sel);
            if (bHas)
            {
                strSql += " and TemplName = @TemplName";
            }
            // ORDER BY goes after all optional conditions so that it stays at the end of the
            // statement.
            strSql += "\n ORDER BY CreateTime DESC;";
            List<LblTemplStdDetail> lst = new List<LblTemplStdDetail>();
            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                db.AddInParameter(cmd, "@TemplTypeId", System.Data.DbType.Guid, vPrdtType.TemplTypeId);
                // Parameters are added under the same flags that appended their placeholders; a
                // placeholder without its parameter would make the command fail.
                if(bHasRecType)
                db.AddInParameter(cmd, "@RecType", System.Data.DbType.Int32, vPrdtType.RecType_Sel);
                if(bHas)
                db.AddInParameter(cmd, "@TemplName", System.Data.DbType.String, vPrdtType.TemplName_Sel);
                try
                {
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            LblTemplStdDetail obj = new LblTemplStdDetail();
                            obj.rowId = ReaderHelper.GetValue<Guid>(reader, "rowId");
                            // TemplTypeId is not selected; it is copied from the argument, which
                            // the WHERE clause guarantees is equal.
                            obj.TemplTypeId = vPrdtType.TemplTypeId;
                            obj.TemplName = ReaderHelper.GetValue<string>(reader, "TemplName");
                            obj.TemplPath = ReaderHelper.GetValue<string>(reader, "TemplPath");
                            obj.RecType = ReaderHelper.GetValue<int>(reader, "RecType");
                            obj.RetState = ReaderHelper.GetValue<bool>(reader, "RetState");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");
                            obj.UserName = ReaderHelper.GetValue<string>(reader, "UserName");
                            obj.UserId = ReaderHelper.GetValue<string>(reader, "UserId");
                            obj.Remark = ReaderHelper.GetValue<string>(reader, "Remark");
                            // Each matching row's full image is read into the returned list.
                            obj.ImageData = ReaderHelper.GetValue<byte[]>(reader, "ImageData");
                            lst.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return lst;
        }

        /// <summary>
        /// 新增
        /// 支持批量运算
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="lst"></param>
        public bool Add(SqlTransaction trans, IList<LblTemplStdDetail> lst)
        {
            string strSql = @"if (not exists(select 1 from M2.LblTemplStdDetail where rowId=@rowId))
BEGIN
    INSERT INTO M2.LblTemplStdDetail
                    (rowId, TemplTypeId, TemplName,TemplPath,RecType,RetState, CreateTime, UserId, Remark, ImageData)
    VALUES   (@rowId,@TemplTypeId,@TemplName,@TemplPath,@RecType, 1, GETDATE(),@UserId,@Remark,@img)
END
ELSE
BEGIN
    UPDATE  M2.LblTemplStdDetail
            SET         TemplTypeId = @TemplTypeId, TemplPath = @TemplPath,RecType=@RecType, TemplName = @TemplName,
                           RetState=1,CreateTime = GETDATE(), UserId = @UserId, Remark = @Remark, ImageData = @img
            WHERE   (rowId = @rowId)
END
";
            // The command shares the caller's open connection and transaction, so commit and
            // rollback stay with the caller.
            SqlConnection conn = trans.Connection;
            int rst = 0;
            using (SqlCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = strSql;
                cmd.Transaction = trans;

                // Parameters are declared once with their types; the loop only reassigns Value, so
                // every item runs the same command text.
                db.AddInParameter(cmd, "@rowId", System.Data.DbType.Guid );
                db.AddInParameter(cmd, "@TemplTypeId", System.Data.DbType.Guid);
            
                db.AddInParameter(cmd, "@TemplName", System.Data.DbType.String);
                db.AddInParameter(cmd, "@TemplPath", System.Data.DbType.String);
                db.AddInParameter(cmd, "@RecType", System.Data.DbType.Int32);
                db.AddInParameter(cmd, "@UserId", System.Data.DbType.String);
                db.AddInParameter(cmd, "@Remark", System.Data.DbType.String);
                db.AddInParameter(cmd, "@img", System.Data.DbType.Binary);

                foreach (LblTemplStdDetail obj in lst)
                {
                    cmd.Parameters["@rowId"].Value = obj.rowId;
                    cmd.Parameters["@TemplTypeId"].Value = obj.TemplTypeId;
                    cmd.Parameters["@TemplName"].Value = obj.TemplName;
                    cmd.Parameters["@RecType"].Value = obj.RecType;
                    cmd.Parameters["@TemplPath"].Value = obj.TemplPath;
                    cmd.Parameters["@UserId"].Value = obj.UserId;
                    // A null Remark is sent as DBNull.Value, because a null Value would count as
                    // an unsupplied parameter.
                    cmd.Parameters["@Remark"].Value = (object)obj.Remark ?? DBNull.Value;
                    // Null ImageData is stored as SQL NULL; on the update branch, that clears any
                    // image already in the row.
                    if (obj.ImageData != null)
                    {
                        cmd.Parameters["@img"].Value = obj.ImageData;
                    }
                    else {
                        cmd.Parameters["@img"].Value = DBNull.Value;
                    }

                    try
                    {
                        rst += cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        // The first failing item rethrows; whether earlier items persist depends
                        // on the caller committing trans.
                        throw;
                    }
                }

            }

            return rst >= lst.Count;
        }

    }
   
}
