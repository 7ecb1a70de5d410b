/*
 * Reads and writes sales orders in BL.SalesOrder and their lines in BL.SalesOrderDetail. Get lists
 * order headers in a ModifyTime range, joined to BL.SalesFocus for SName and BillNo. GetDetail
 * links lines through their order's SFID to BL.SalesFocusDetail rows of the same product to pick
 * up FocusQty. The insert, update, detail upsert and UnAudit methods run on the connection of a
 * caller-owned SqlTransaction, while Delete and UpdateIsAudit execute on their own through the
 * inherited db object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using IXTADOR.WMS.Entity.Mgr;
using System.Data.SqlClient;
using System.Data;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 销售订单数据访问类
    /// </summary>
    public class SalesOrderDAL:BaseDAL
    {
        /// <summary>
        /// Get assigns a new list here on each call, so earlier results are not changed; GetDetail
        /// uses a local list instead.
        /// </summary>
        private IList<SalesOrder> list;     

        /// <summary>
        /// 获取销售订单
        /// </summary>
        /// <returns></returns>
        public IList<SalesOrder> Get(DateTime from, DateTime to, string PrdCode, string SName)
        {
            list = new List<SalesOrder>();
            // BETWEEN is inclusive at both ends. The inner join drops any order whose SFID has no
            // BL.SalesFocus row.
            string sql = @"SELECT SOID, A.SFID,A.SONO,TodayPO,A.UserID,A.ModifyTime,A.IsAudit,A.AuditUserID,A.AuditTime,DeliveryDate,B.SName,B.BillNo
FROM         BL.SalesOrder AS A INNER JOIN BL.SalesFocus AS B ON B.SFID=A.SFID
WHERE (A.ModifyTime BETWEEN @start AND @end)  {0}
ORDER BY A.ModifyTime DESC";
            // A null or empty name, or one containing 所有, leaves {0} empty. Any other name becomes
            // a parameterised equality test on the focus record's SName.
            bool snok = !string.IsNullOrEmpty(SName) && !SName.Contains("所有");
            sql = string.Format(sql, snok ? " and  B.SName=@SName" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                db.AddInParameter(cmd, "@end", DbType.DateTime, to);
                if (snok)
                {
                    db.AddInParameter(cmd, "@SName", DbType.AnsiString, SName);
                }
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj = new SalesOrder();
                        obj.SOID = ReaderHelper.GetValue<Guid>(reader, "SOID");
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        obj.SONO = ReaderHelper.GetValue<string>(reader, "SONO");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.TodayPO = ReaderHelper.GetValue<string>(reader, "TodayPO");
                        obj.DeliveryDate = ReaderHelper.GetValue<DateTime>(reader, "DeliveryDate");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        // Every joined row is added with no dedup by SOID, so an order would
                        // appear once for each BL.SalesFocus row sharing its SFID.
                        list.Add(obj);
                    }
                    
                }
            }
            return list;
        }

        /// <summary>
        /// 获取销售订单明细
        /// </summary>
        /// <param name="SOID"></param>
        /// <returns></returns>
        public IList<SalesOrderDetail> GetDetail(string SName,Guid SOID)
        {
            var list =new List<SalesOrderDetail>();
            // Each line matches focus detail rows by the order's SFID and the line's PrdCode. A
            // line with no match is omitted, and a line matching two rows appears twice.
            string sql = @"SELECT A.DetailID, A.SOID, A.PrdCode, ReqQty,OutAmount,BoxNum,PalletNum,B.SFID,C.FocusQty
FROM   BL.SalesOrderDetail AS A 
INNER JOIN BL.SalesOrder AS B ON A.SOID=B.SOID inner join 
BL.SalesFocusDetail AS C ON C.SFID=B.SFID  AND A.PrdCode=C.PrdCode
WHERE     (1 = 1)  {0}{1}";
            // Unlike Get, this only checks for an empty name, so a value containing 所有 is applied
            // as a literal filter.
            bool snok = !string.IsNullOrEmpty(SName);
            // An SOID equal to Guid.Empty means no order filter. With an empty name as well, every
            // line of every order is returned.
            bool soidok = !SOID.Equals(new Guid());
            sql = string.Format(sql, snok ? " and SName=@SName" : string.Empty, soidok ? " and A.SOID=@SOID" : string.Empty);
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                if (snok)
                {
                    db.AddInParameter(cmd, "@SName", DbType.AnsiString, SName);
                }
                if (soidok)
                {
                    db.AddInParameter(cmd, "@SOID", DbType.Guid, SOID);
                }
                using (var reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        var obj =new SalesOrderDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.SOID = ReaderHelper.GetValue<Guid>(reader, "SOID");
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");                        
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.ReqQty = ReaderHelper.GetValue<decimal>(reader, "ReqQty");
                        obj.FocusQty = ReaderHelper.GetValue<decimal>(reader, "FocusQty");
                        obj.OutAmount = ReaderHelper.GetValue<decimal>(reader, "OutAmount");
                        obj.BoxNum =ReaderHelper.GetValue<decimal>(reader, "BoxNum");
                        obj.PalletNum = ReaderHelper.GetValue<decimal>(reader, "PalletNum");
                        list.Add(obj);
                    }
                    
                }
            }
            return list;
        }

        /// <summary>
        /// 添加销售订单
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(SqlTransaction trans, SalesOrder obj)
        {
            // ModifyTime is stamped by the server with GETDATE(), and the audit columns are not
            // written here.
            string sql = @"INSERT INTO  BL.SalesOrder
                      (SOID, SFID,SONO,TodayPO,UserID, ModifyTime,DeliveryDate)
VALUES     (@SOID,@SFID,@SONO,@TodayPO,@UserID,GETDATE(),@DeliveryDate)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                // The command must be enlisted in trans, because SqlClient rejects commands on a
                // connection with a pending local transaction otherwise.
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@SOID", obj.SOID);
                cmd.Parameters.AddWithValue("@SFID", obj.SFID);
                cmd.Parameters.AddWithValue("@SONO",obj.SONO);
                cmd.Parameters.AddWithValue("@TodayPO",obj.TodayPO);
                cmd.Parameters.AddWithValue("@UserID",obj.UserID);
                cmd.Parameters.AddWithValue("@DeliveryDate", obj.DeliveryDate);
                // Returns true when a row was inserted; SQL errors propagate as exceptions.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// 添加销售订单明细
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddDetail(SqlTransaction trans, IList<SalesOrderDetail> list)
        {
            // Same batch pattern as Add: one reused command, with parameters cleared before each
            // line is bound.
            string sql = @"INSERT INTO  BL.SalesOrderDetail
                      (DetailID,SOID, PrdCode, ReqQty,OutAmount,BoxNum,PalletNum)
VALUES     (@DetailID,@SOID,@PrdCode,@ReqQty,@OutAmount,@BoxNum,@PalletNum)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int count = 0;
                foreach (SalesOrderDetail obj in list)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                    cmd.Parameters.AddWithValue("@SOID", obj.SOID);
                    cmd.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
                    cmd.Parameters.AddWithValue("@ReqQty", obj.ReqQty);
                    cmd.Parameters.AddWithValue("@OutAmount", obj.OutAmount);
                    cmd.Parameters.AddWithValue("@BoxNum", obj.BoxNum);
                    cmd.Parameters.AddWithValue("@PalletNum", obj.PalletNum);
                    count += cmd.ExecuteNonQuery();
                }
                // Each insert adds one row, so true means every line went in; an empty list
                // returns true. An exception stops the loop, and earlier inserts stay in the
                // transaction until the caller rolls back.
                return count == list.Count;
            }
        }

        /// <summary>
        ///  修改销售订单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(SqlTransaction trans, SalesOrder obj)
        {
            // Rewrites SONO, SFID, TodayPO and DeliveryDate; UserID and ModifyTime keep their
            // stored values.
            string sql = @"UPDATE    BL.SalesOrder
 SET   SONO=@SONO, SFID=@SFID,TodayPO = @TodayPO,DeliveryDate=@DeliveryDate
 WHERE     (SOID = @SOID)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@SOID", obj.SOID);
                cmd.Parameters.AddWithValue("@SFID", obj.SFID);
                cmd.Parameters.AddWithValue("@SONO", obj.SONO);
                cmd.Parameters.AddWithValue("@TodayPO", obj.TodayPO);
                cmd.Parameters.AddWithValue("@DeliveryDate", obj.DeliveryDate);
                // Returns false when no order has that SOID.
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>
        ///  修改销售订单明细
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateDetail(SqlTransaction trans, IList<SalesOrderDetail> list)
        {
            // Upsert by DetailID: an existing line is overwritten, otherwise a new row is inserted
            // under the caller's DetailID.
            string sql = @"IF EXISTS (SELECT 1 FROM BL.SalesOrderDetail WHERE DetailID=@DetailID)
UPDATE BL.SalesOrderDetail SET SOID=@SOID,PrdCode=@PrdCode,ReqQty=@ReqQty,OutAmount=@OutAmount,BoxNum=@BoxNum,PalletNum=@PalletNum 
WHERE DetailID=@DetailID
ELSE
INSERT INTO BL.SalesOrderDetail(DetailID,SOID,PrdCode,ReqQty,OutAmount,BoxNum,PalletNum) 
VALUES(@DetailID,@SOID,@PrdCode,@ReqQty,@OutAmount,@BoxNum,@PalletNum)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                var count = 0;
                foreach (var obj in list)
                {
                    // Parameters are added in a different order than they appear in the SQL, which
                    // is harmless because SqlClient binds them by name.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                    cmd.Parameters.AddWithValue("@SOID", obj.SOID);
                    cmd.Parameters.AddWithValue("@ReqQty", obj.ReqQty);
                    cmd.Parameters.AddWithValue("@OutAmount", obj.OutAmount);
                    cmd.Parameters.AddWithValue("@BoxNum", obj.BoxNum);
                    cmd.Parameters.AddWithValue("@PalletNum", obj.PalletNum);
                    cmd.Parameters.AddWithValue("@PrdCode", obj.PrdCode);
                    // The IF/ELSE batch reports the rows touched by whichever branch ran, which is
                    // 1 whether an existing line is updated or a new one is inserted.
                    count += cmd.ExecuteNonQuery();
                }
                // Lines stored for the order but absent from the list are neither deleted nor
                // changed. An empty list returns true.
                return count == list.Count;
            }
        }
      

        /// <summary>
        /// 删除销售订单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(SalesOrder obj)
        {
            // Targets only the header row and runs without a transaction.
            string sql = @"DELETE FROM BL.SalesOrder WHERE (SOID = @ID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@ID", DbType.Guid, obj.SOID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// 修改订单是否已经审核
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(SalesOrder obj)
        {
            // AuditTime is stamped with server time and the un-audit fields are cleared regardless
            // of the IsAudit value passed.
            string sql = @"UPDATE BL.SalesOrder
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=NULL,UnAuditTime=null
WHERE (SOID=@SOID)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@SOID", DbType.Guid, obj.SOID);
                db.AddInParameter(cmd, "@IsAudit", DbType.Boolean, obj.IsAudit);
                db.AddInParameter(cmd, "@AuditUserID", DbType.AnsiString, obj.AuditUserID);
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
        public bool UnAudit(SqlTransaction trans, SalesOrder obj)
        {
            // Clears the audit user and time and records the un-audit user and server time, with
            // IsAudit taken from obj.
            string sql = @"
	update BL.SalesOrder
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where SOID=@SOID";
            using (var cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                try
                {
                    // Parameters are added through db, but execution goes through cmd, so the
                    // update runs inside trans.
                    db.AddInParameter(cmd, "@SOID", DbType.Guid, obj.SOID);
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
    }
}
