/*
 * Reads and writes purchase orders and their detail lines in BL.PurchaseOrder and
 * BL.PurchaseOrderDetail. The list queries join each order header to its lines and to MD.Material,
 * and Get and GetM keep one object per order. GetDetail returns one order's lines together with
 * material and supplier columns. Inserts, the detail update, UnAudit and DeleteDetail run on the
 * connection of a SqlTransaction that the caller opens and commits, so a header and its lines can
 * be saved or removed together. Delete and UpdateIsAudit run on their own through the inherited db
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXTADOR.WMS.Entity.Mgr;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 采购订单数据访问类
    /// </summary>
    public class PurchaseOrderDAL : BaseDAL
    {
        /// <summary>
        /// Holds the result of the last Get, GetA or GetM call. Each of these assigns a new list
        /// before reading, so a list returned earlier is not changed by a later call. GetDetail
        /// uses its own local list and leaves this field alone.
        /// </summary>
        private IList<PurchaseOrder> list;

        #region 采购订单
        /// <summary>
        /// 获取采购订单
        /// </summary>
        /// <param name="MtrCode">材料编号</param>
        /// <returns></returns>
        public IList<PurchaseOrder> Get(string MtrCode)
        {
            list = new List<PurchaseOrder>();
            // Both joins are inner joins, so an order with no detail lines never appears, whatever
            // filter is applied.
            string sql = @"SELECT A.POID, BillNo,PurchaseDate,A.UserID,A.ModifyTime,C.MtrName,C.MtrCode,A.PaymentCycle,A.Currency,A.IsAudit
FROM         BL.PurchaseOrder AS A INNER JOIN BL.PurchaseOrderDetail AS   B ON  A.POID = B.POID INNER JOIN 
MD.Material AS C ON B.MtrID=C.MtrID 
WHERE  (1=1) {0}
ORDER BY ModifyTime DESC";
            // A null or empty code, or one containing 所有, leaves the {0} slot empty and every
            // order is returned. Any other value fills the slot with an equality test, so a code
            // such as M-01 keeps only orders that have at least one line of that material.
            bool isOK = !string.IsNullOrEmpty(MtrCode) && !MtrCode.Contains("所有");
            // Only fixed clause text is formatted into the SQL; the user's value travels in
            // @MtrCode, which is added below under the same isOK test so the clause and its
            // parameter always appear together.
            sql = string.Format(sql, isOK ? " and  C.MtrCode=@MtrCode" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (isOK)
                {
                    // AnsiString sends the code as a non-Unicode string parameter.
                    db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, MtrCode);
                }
                // The join to the detail table yields one row per order line, so only the first
                // row for each POID is kept here.
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new PurchaseOrder();
                        obj.POID = ReaderHelper.GetValue<Guid>(reader, "POID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.PurchaseDate = ReaderHelper.GetValue<DateTime>(reader, "PurchaseDate");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        if(list.Where(p=>p.POID==obj.POID).FirstOrDefault()==null)
                        {
                            list.Add(obj);
                        }
                    }

                }
            }
            // The dedup above keeps the position of each POID's first row, so the list stays
            // newest-first by the header's ModifyTime.
            return list;
        }

        /// <summary>
        /// 获取采购订单
        /// </summary>
        /// <returns></returns>
        public IList<PurchaseOrder> GetA()
        {
            list = new List<PurchaseOrder>();
            // Selects only audited orders (IsAudit=1), with no filter argument.
            string sql = @"SELECT A.POID, BillNo,PurchaseDate,A.UserID,A.ModifyTime,C.MtrName,C.MtrCode,A.PaymentCycle,A.Currency,A.IsAudit
FROM         BL.PurchaseOrder AS A INNER JOIN BL.PurchaseOrderDetail AS   B ON  A.POID = B.POID INNER JOIN 
MD.Material AS C ON B.MtrID=C.MtrID 
WHERE  (A.IsAudit=1) 
ORDER BY ModifyTime DESC";
            using (DbCommand cmd =db.GetSqlStringCommand(sql))
            {
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new PurchaseOrder();
                        obj.POID = ReaderHelper.GetValue<Guid>(reader, "POID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.PurchaseDate = ReaderHelper.GetValue<DateTime>(reader, "PurchaseDate");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        // Rows are not collapsed by POID here, so an order with three detail lines
                        // appears three times, each copy carrying the same header values.
                        list.Add(obj);
                    }
                    
                }
            }
            return list;
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="MtrCode"></param>
        /// <returns></returns>
        public IList<PurchaseOrder> GetM(DateTime from, DateTime to, string MtrCode,string SName)
        {
            list = new List<PurchaseOrder>();
            // BETWEEN is inclusive at both ends and is tested against local copies of @start and
            // @end. A `to` value at midnight therefore excludes orders modified later that same
            // day.
            string sql = @"
DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT A.POID, BillNo,PurchaseDate,A.UserID,A.ModifyTime,C.MtrName,C.MtrCode,
A.PaymentCycle,A.Currency,d.SName,A.IsAudit,A.AuditTime,A.AuditUser
FROM         BL.PurchaseOrder AS A INNER JOIN BL.PurchaseOrderDetail AS B 
ON A.POID=B.POID INNER JOIN 
MD.Material AS C ON B.MtrID=C.MtrID 
inner join MD.Supplier as d 
on C.SID=d.SID
WHERE  (A.ModifyTime BETWEEN @startTMP AND @endTMP) {0}{1}
ORDER BY ModifyTime DESC";
            // The material and supplier filters are independent: {0} takes the material clause and
            // {1} the supplier clause. With both set, the WHERE ends with " and C.MtrCode=@MtrCode
            // and d.SName=@SName"; with neither, only the date range applies.
            bool isOK = !string.IsNullOrEmpty(MtrCode) && !MtrCode.Contains("所有");
            bool sOK = !string.IsNullOrEmpty(SName) && !SName.Contains("所有");
            sql = string.Format(sql, isOK ? " and  C.MtrCode=@MtrCode" : string.Empty, sOK ? " and d.SName=@SName" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                // @start and @end are always supplied because the DECLARE line reads them even
                // when no other filter is used.
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (isOK)
                {
                    db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, MtrCode);
                }
                if (sOK)
                {
                    db.AddInParameter(cmd, "@SName", DbType.AnsiString, SName);
                }
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                         var obj = new PurchaseOrder();
                        obj.POID = ReaderHelper.GetValue<Guid>(reader, "POID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.PurchaseDate = ReaderHelper.GetValue<DateTime>(reader, "PurchaseDate");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditUser= ReaderHelper.GetValue<string>(reader, "AuditUser");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        // For an order whose lines have materials from different suppliers, the
                        // kept SName, AuditUser and other values come from whichever row the
                        // server returns first for that POID. Rows of one order share ModifyTime,
                        // so the ORDER BY does not decide which one that is.
                        if(list.Where(p=>p.POID==obj.POID).FirstOrDefault()==null)
                        {
                            list.Add(obj);
                        }
                    }
                    
                }
            }
            return list;
        }

        /// <summary>
        /// 获取采购订单明细
        /// </summary>
        /// <param name="poID">采购订单ID</param>
        /// <returns></returns>
        public IList<PurchaseOrderDetail> GetDetail(Guid poID)
        {
            // A local list shadows the field, so this call leaves the field as it was.
            var list = new List<PurchaseOrderDetail>();
            // Currency is taken from the supplier table C, not from the order header, and the
            // line's Price column is mapped to MtrPrice below.
            string sql = @"SELECT DetailID, A.POID, A.MtrID, PurchaseQty,B.MtrCode,B.MtrName,B.MtrSpec,B.Color,
C.SName,C.Currency,Amount,A.Price
FROM         BL.PurchaseOrderDetail AS A INNER JOIN 
MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN MD.Supplier AS C ON B.SID = C.SID
WHERE     A.POID=@POID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                // One row per line of the order. A line whose material or whose material's
                // supplier has no matching row is dropped by the inner joins.
                db.AddInParameter(cmd, "@POID", DbType.Guid, poID);
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new PurchaseOrderDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.POID = ReaderHelper.GetValue<Guid>(reader, "POID");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.PurchaseQty = ReaderHelper.GetValue<decimal>(reader, "PurchaseQty");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.Amount = ReaderHelper.GetValue<decimal>(reader, "Amount");
                        obj.MtrPrice = ReaderHelper.GetValue<decimal>(reader, "Price");
                        obj.Color = ReaderHelper.GetValue<string>(reader, "Color");
                        list.Add(obj);
                    }

                }
            }
            return list;
        }

        /// <summary>
        /// 添加采购订单
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool Add(SqlTransaction trans, PurchaseOrder obj)
        {
            // ModifyTime is stamped by the server with GETDATE(), so obj.ModifyTime is ignored
            // here. IsAudit and the audit columns are not written by this insert.
            string sql = @"INSERT INTO  BL.PurchaseOrder
                      (POID, BillNo,UserID, ModifyTime,PurchaseDate,PaymentCycle,Currency,MtrReqID)
VALUES     (@POID,@BillNo,@UserID,GETDATE(),@PurchaseDate,@PaymentCycle,@Currency,@MtrReqID)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command's Transaction is set to that transaction.
                cmd.Transaction = trans;
                // AddWithValue infers each SQL type from the runtime value. A null reference
                // leaves the parameter without a value and the insert fails, so a SQL NULL has to
                // be passed as DBNull.Value.
                cmd.Parameters.AddWithValue("@POID", obj.POID);
                cmd.Parameters.AddWithValue("@BillNo", obj.BillNo);
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                cmd.Parameters.AddWithValue("@PurchaseDate", obj.PurchaseDate);
                cmd.Parameters.AddWithValue("@PaymentCycle",obj.PaymentCycle);
                cmd.Parameters.AddWithValue("@Currency", obj.Currency);
                cmd.Parameters.AddWithValue("@MtrReqID", obj.MtrReqID);
                // Returns true when a row was inserted; SQL errors surface as SqlException rather
                // than false.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        public static bool Add(SqlTransaction trans, IList<PurchaseOrder> list)
        {
            // Unlike the single-order overload, ModifyTime is taken from each object, so the
            // caller must set it.
            string sql = @"INSERT INTO  BL.PurchaseOrder
(POID, BillNo,UserID, ModifyTime,PurchaseDate,PaymentCycle,Currency,MtrReqID)
VALUES     (@POID,@BillNo,@UserID,@ModifyTime,@PurchaseDate,@PaymentCycle,@Currency,@MtrReqID)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int count = 0;
                foreach (PurchaseOrder obj in list)
                {
                    // One command is reused for every item. Clearing the parameters first keeps
                    // each execution bound only to the current item, instead of failing on
                    // parameter names that are already present.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@POID", obj.POID);
                    cmd.Parameters.AddWithValue("@BillNo", obj.BillNo);
                    cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                    cmd.Parameters.AddWithValue("@ModifyTime", obj.ModifyTime);
                    cmd.Parameters.AddWithValue("@PurchaseDate", obj.PurchaseDate);
                    cmd.Parameters.AddWithValue("@PaymentCycle",obj.PaymentCycle);
                    cmd.Parameters.AddWithValue("@Currency", obj.Currency);
                    cmd.Parameters.AddWithValue("@MtrReqID", obj.MtrReqID);
                    count += cmd.ExecuteNonQuery();
                }
                // Each insert adds one row, so three orders give count 3 == 3 and true. An empty
                // list runs nothing and returns true. If an insert throws, the loop stops partway
                // and earlier rows stay pending in the caller's transaction until it is rolled
                // back.
                return count == list.Count;
            }
        }

        /// <summary>
        /// 添加采购订单明细
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool AddDetail(SqlTransaction trans, IList<PurchaseOrderDetail> list)
        {
            // Amount is stored exactly as given and is not computed from PurchaseQty and MtrPrice
            // here.
            string sql = @"INSERT INTO  BL.PurchaseOrderDetail
                      (DetailID,POID, MtrID, PurchaseQty,Amount,Price)
VALUES     (@DetailID,@POID,@MtrID,@PurchaseQty,@Amount,@Price)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int count = 0;
                foreach (PurchaseOrderDetail obj in list)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                    cmd.Parameters.AddWithValue("@POID", obj.POID);
                    cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                    cmd.Parameters.AddWithValue("@PurchaseQty", obj.PurchaseQty);
                    cmd.Parameters.AddWithValue("@Amount", obj.Amount);
                    cmd.Parameters.AddWithValue("@Price",obj.MtrPrice);
                    count += cmd.ExecuteNonQuery();
                }
                // Same counting rule as the order batch: true when every line inserted one row,
                // and true for an empty list.
                return count == list.Count;
            }
        }

        /// <summary>
        ///  修改采购订单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(SqlTransaction trans, PurchaseOrderDetail obj)
        {
            // Changes only a line's material and quantity; Amount and Price keep their stored
            // values.
            string sql = @"UPDATE    BL.PurchaseOrderDetail
 SET            MtrID = @MtrID, PurchaseQty = @PurchaseQty
 WHERE     (DetailID = @DetailID)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                cmd.Parameters.AddWithValue("@PurchaseQty", obj.PurchaseQty);
                // Returns false when no line has that DetailID.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        /// 修改订单是否已经审核
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(PurchaseOrder obj)
        {
            // Runs outside any transaction. AuditTime is stamped with server time and the un-audit
            // columns are cleared whatever IsAudit carries, so passing false still records an
            // audit user and time.
            string sql = @"UPDATE BL.PurchaseOrder
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUser=@AuditUser,UnAuditUserID=NULL,UnAuditTime=null
where (POID=@POID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@POID", DbType.Guid, obj.POID);
                db.AddInParameter(cmd, "@IsAudit",DbType.Boolean,obj.IsAudit);
                db.AddInParameter(cmd, "@AuditUser", DbType.AnsiString, obj.AuditUser);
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

        /// <summary>
        /// 反审
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UnAudit(SqlTransaction trans, PurchaseOrder obj)
        {
            // Mirrors UpdateIsAudit: it clears the audit user and time and records the un-audit
            // user and server time. IsAudit comes from obj.
            string sql = @"
	update BL.PurchaseOrder
	set IsAudit=@IsAudit, AuditUser=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where POID=@POID";
            using (var cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                try
                {
                    // Parameters are attached through db, but the statement runs through cmd,
                    // whose Transaction is trans, so it executes inside the caller's transaction.
                    db.AddInParameter(cmd, "@POID", DbType.Guid, obj.POID);
                    db.AddInParameter(cmd, "@UnAuditUserID", DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(cmd, "@IsAudit", DbType.Boolean, obj.IsAudit);
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    throw;
                }
               
            }
        }

        /// <summary>
        /// 删除采购订单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(PurchaseOrder obj)
        {
            // Targets only the header row and takes no transaction, so it cannot share a
            // transaction with DeleteDetail, which removes the lines.
            string sql = @"DELETE FROM BL.PurchaseOrder WHERE (POID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.POID);
                // Returns false when no order has that POID.
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// 删除采购订单明细
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="poID"></param>
        /// <returns></returns>
        public static bool DeleteDetail(SqlTransaction trans, Guid poID)
        {
            // Removes every line of the order in one statement.
            string sql = @"DELETE FROM BL.PurchaseOrderDetail WHERE POID = @id;";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@id", poID);
                // Returns false for an order that had no lines even though the delete ran without
                // error, so false alone does not mean failure.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        #endregion
    }
}
