/*
 * Reads and writes product BOM headers in MD.PBOM and their material lines in MD.PBOMDetail, and
 * reads product rows from PrdStdInfo. Each query starts from an SQL template whose {0}/{1} slots
 * get an " and ..." clause only when a filter argument is given, and the matching parameter is
 * bound under the same condition. Reads, deletes and the audit and IsAble updates run on their own
 * through the inherited db object. Add, AddDetail and UnAudit run on the connection of a
 * SqlTransaction the caller owns, so a header and its lines can be written together and committed
 * or rolled back by the caller.
 */
using IXTADOR.WMS.Entity.Mgr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 产品BOM档
    /// </summary> 
    public class PBOMDAL : BaseDAL
    {
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="prdCode"></param>
        /// <returns></returns>
        public IList<PBOM> Get(string prdCode)
        {
            List<PBOM> list = new List<PBOM>();
            // The (1 = 1) lets the optional clause always begin with " and". The inner join leaves
            // out BOMs whose PrdCode has no PrdStdInfo row, and rows come back newest ModifyTime
            // first.
            string sql = @"SELECT A.BID,A.PrdCode,VersonNo,A.UserID, A.ModifyTime,A.IsAudit,A.AuditUserID,A.AuditTime,A.IsAble,
B.ModelName,B.SName,B.PrdName,B.Color
FROM  MD.PBOM AS A INNER JOIN dbo.PrdStdInfo AS  B ON A.PrdCode = B.PrdCode 
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";
            // A null or empty prdCode means no filter, so every BOM is returned.
            bool b1 = !string.IsNullOrEmpty(prdCode);

            // Example: prdCode "P01" gives "WHERE (1 = 1) and  A.PrdCode=@PrdCode", while an empty
            // code gives just "WHERE (1 = 1)"; the code value itself only reaches the server as a
            // parameter.
            sql = string.Format(sql, b1 ? " and  A.PrdCode=@PrdCode" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // The parameter is added under the same flag as the clause, so the placeholder and
                // the bound value always appear together.
                if (b1)
                    db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, prdCode);
                // The using blocks dispose the reader and command even if mapping a row throws.
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        PBOM obj = new PBOM();
                        obj.BID = ReaderHelper.GetValue<Guid>(reader, "BID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.VersonNo = ReaderHelper.GetValue<string>(reader, "VersonNo");
                        obj.ModelName = ReaderHelper.GetValue<string>(reader, "ModelName");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.PrdName = ReaderHelper.GetValue<string>(reader, "PrdName");
                        obj.VersonNo = ReaderHelper.GetValue<string>(reader, "VersonNo");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        // AuditTime may be NULL here, because UnAudit writes null into it.
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.IsAble = ReaderHelper.GetValue<bool>(reader, "IsAble");
                        obj.Color = ReaderHelper.GetValue<string>(reader, "Color");
                        list.Add(obj);
                    }
                }
            }
            // With no matching rows the result is an empty list, not null.
            return list;
        }
        
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="prdCode"></param>
        /// <returns></returns>
        public IList<PrdStdInfo> GetP(string prdCode)
        {
            List<PrdStdInfo> list = new List<PrdStdInfo>();
            // Unlike Get, this reads PrdStdInfo alone, so products without a BOM are included.
            string sql = @"SELECT PrdCode,ModelName,PrdName,SName,Pallet,Profile,Gate,Color,ModelingPrice,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,UserID,ModifyTime,
            IsAudit,AuditTime,AuditUserID
            FROM PrdStdInfo
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";
            bool b1 = !string.IsNullOrEmpty(prdCode);

            sql = string.Format(sql, b1 ? " and  PrdCode=@PrdCode" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                if (b1)
                    db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, prdCode);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        // Only PrdCode, ModelName, SName, PrdName and Color are copied; every
                        // other PrdStdInfo property keeps its default value.
                        PrdStdInfo obj = new PrdStdInfo();
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.ModelName = ReaderHelper.GetValue<string>(reader, "ModelName");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.PrdName = ReaderHelper.GetValue<string>(reader, "PrdName");
                        obj.Color = ReaderHelper.GetValue<string>(reader, "Color");

                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="PrdCode"></param>
        /// <param name="BID"></param>
        /// <returns></returns>
        public IList<PBOMDetail> GetDetail(string PrdCode, Guid BID)
        {
            // Both filters are optional: an empty PrdCode together with an empty BID returns every
            // detail line.
            var list = new List<PBOMDetail>();
            // The inner joins to Material and Supplier drop any line whose material or supplier
            // row is missing. C.SName is the supplier's name, and B.Color is the material's
            // colour.
            string sql = @"SELECT DetailID, A.BID, A.MtrID, MtrName,MtrCode,MtrSpec,B.MaterialType,B.Color,LossRate,LossWeight,StdReqQty,WaterGateWeight,AllWeight,C.SName
FROM         MD.PBOMDetail AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
MD.Supplier AS C ON B.SID = C.SID
WHERE     (1 = 1){0}{1}";
            bool b1 = !string.IsNullOrEmpty(PrdCode);
            // Guid.Empty stands for "no BID given" and adds no BID clause.
            bool b2 = !BID.Equals(default(Guid));
            // Example: PrdCode "P01" with an empty BID fills only {0}; giving both adds " and
            // PrdCode=@PrdCode and A.BID=@BID" in that order.
            sql = string.Format(sql, b1 ? " and  PrdCode=@PrdCode" : string.Empty, b2 ? " and A.BID=@BID" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                if (b1)
                    db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, PrdCode);
                if (b2)
                    db.AddInParameter(dbCommand, "@BID", DbType.Guid, BID);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        PBOMDetail obj = new PBOMDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.BID = ReaderHelper.GetValue<Guid>(reader, "BID");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.StdReqQty = ReaderHelper.GetValue<decimal>(reader, "StdReqQty");
                        obj.LossRate = ReaderHelper.GetValue<decimal>(reader, "LossRate");
                        obj.LossWeight = ReaderHelper.GetValue<decimal>(reader, "LossWeight");
                        obj.WaterGateWeight = ReaderHelper.GetValue<decimal>(reader, "WaterGateWeight");
                        obj.AllWeight = ReaderHelper.GetValue<decimal>(reader, "AllWeight");
                        // The material's Color column goes into MtrColor rather than a Color
                        // property.
                        obj.MtrColor = ReaderHelper.GetValue<string>(reader, "Color");
                        obj.MaterialType = ReaderHelper.GetValue<string>(reader, "MaterialType");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Static, so it needs no instance or db object; the insert runs on the transaction's
        /// connection. ModifyTime comes from the server clock, and IsAudit, IsAble and the audit
        /// columns are not written, so table defaults apply. Returns true when a row was inserted.
        /// </summary>
        public static bool Add(SqlTransaction trans, PBOM obj)
        {
            string sql = @"INSERT INTO  MD.PBOM
                      (BID, PrdCode, VersonNo,UserID, ModifyTime)
VALUES     (@BID,@PrdCode,@VersonNo,@UserID,GETDATE())";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                // SqlClient rejects a command on a connection with an open local transaction
                // unless the command is enlisted in it.
                dbCommand.Transaction = trans;
                dbCommand.Parameters.AddWithValue("@BID", obj.BID);
                dbCommand.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
                dbCommand.Parameters.AddWithValue("@VersonNo", obj.VersonNo);
                dbCommand.Parameters.AddWithValue("@UserID", obj.UserID);
                return (dbCommand.ExecuteNonQuery() > 0);
            }
        }
        /// <summary>
        /// Inserts every line through one reused command. Returns true only when the number of
        /// inserted rows equals list.Count, so an empty list gives 0 == 0 and returns true.
        /// Example: three items inserting one row each give count 3 and true.
        /// </summary>
        public static bool AddDetail(SqlTransaction trans, IList<PBOMDetail> list)
        {
            string sql = @"INSERT INTO  MD.PBOMDetail
                      (DetailID,BID, MtrID, StdReqQty,LossRate,LossWeight,WaterGateWeight,AllWeight)
VALUES     (@DetailID,@BID,@MtrID,@StdReqQty,@LossRate,@LossWeight,@WaterGateWeight,@AllWeight)";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                dbCommand.Transaction = trans;
                int count = 0;
                foreach (var item in list)
                {
                    // Clearing before each item is required, because AddWithValue would otherwise
                    // add a second parameter with the same name.
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.AddWithValue("@DetailID", item.DetailID );
                    dbCommand.Parameters.AddWithValue("@BID", item.BID );
                    dbCommand.Parameters.AddWithValue("@MtrID", item.MtrID  );
                    dbCommand.Parameters.AddWithValue("@StdReqQty", item.StdReqQty );
                    dbCommand.Parameters.AddWithValue("@LossRate", item.LossRate);
                    dbCommand.Parameters.AddWithValue("@LossWeight", item.LossWeight);
                    dbCommand.Parameters.AddWithValue("@WaterGateWeight", item.WaterGateWeight);
                    dbCommand.Parameters.AddWithValue("@AllWeight", item.AllWeight);
                    // If an insert throws, the rows already inserted stay in the transaction until
                    // the caller rolls it back.
                    count += dbCommand.ExecuteNonQuery();
                }
                return (count == list.Count);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(PBOM obj)
        {
            // Deletes only the header row with this BID; this statement does not touch
            // MD.PBOMDetail. Returns false when no row matched.
            string sql = @"DELETE FROM MD.PBOM WHERE (BID = @ID)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.BID);
                return (db.ExecuteNonQuery(dbCommand) > 0);
            }
        }

        /// <summary>
        /// 审核（不需事务）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(PBOM obj)
        {
            // IsAudit and IsAble come from obj, so the same call can set either flag true or
            // false. AuditTime is stamped by the server and AuditUserID is overwritten each time.
            string sql = @"UPDATE MD.PBOM
SET IsAudit=@IsAudit,IsAble=@IsAble,AuditTime=GETDATE(),AuditUserID=@AuditUserID
WHERE (BID=@BID);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@BID", DbType.Guid, obj.BID);
                db.AddInParameter(dbCommand, "@IsAudit", DbType.Boolean, obj.IsAudit);
                db.AddInParameter(dbCommand, "@IsAble", DbType.Boolean, obj.IsAble);
                db.AddInParameter(dbCommand, "@AuditUserID", DbType.AnsiString, obj.AuditUserID);
                try
                {
                    return (db.ExecuteNonQuery(dbCommand) > 0);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 反审核（需事务）
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UnAudit(SqlTransaction trans, PBOM obj)
        {
            // Clears the audit stamp and records who unaudited and when, inside the caller's
            // transaction. IsAudit is taken from obj and IsAble is left as it is.
            var sql = @"
	update MD.PBOM
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where BID=@BID";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                // The command must be enlisted in the caller's transaction before it runs on that
                // connection.
                dbCommand.Transaction = trans;
                try
                {
                    db.AddInParameter(dbCommand, "@BID", DbType.Guid, obj.BID);
                    db.AddInParameter(dbCommand, "@UnAuditUserID", DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(dbCommand, "@IsAudit", DbType.Boolean, obj.IsAudit);
                    return (dbCommand.ExecuteNonQuery() > 0);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 更新BOM
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Updateable(PBOM obj)
        {
            // The filter is PrdCode, not BID, so every BOM version of the product gets the same
            // IsAble. Example: a product with versions A and B and IsAble false ends up with both
            // disabled, and the call returns true because at least one row changed.
            string sql = @"UPDATE MD.PBOM SET IsAble=@IsAble
WHERE PrdCode=@PrdCode";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@IsAble", DbType.Boolean, obj.IsAble);
                db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, obj.PrdCode);
                try
                {
                    return (db.ExecuteNonQuery(dbCommand) > 0);
                }
                catch
                {
                    throw;
                }
            }
        }

        
    }
}
