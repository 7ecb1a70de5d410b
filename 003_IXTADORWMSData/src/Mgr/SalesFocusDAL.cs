/*
 * Reads and writes sales forecast headers in BL.SalesFocus and their product lines in
 * BL.SalesFocusDetail. List queries fill optional filters into SQL templates and bind the matching
 * parameters under the same conditions. Get and GetM store their result in the shared list field
 * before returning it, so each call replaces that reference. Insert, header update, detail upsert
 * and UnAudit run on a SqlTransaction the caller owns, so a header and its lines can be saved
 * together, while Delete and UpdateIsAudit run on their own through db.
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
    /// 销售预测
    /// </summary>
    public class SalesFocusDAL : BaseDAL
    {
        /// <summary>
        /// Holds the list built by the latest Get or GetM call on this instance. GetDetail and GetD
        /// declare a local list that hides this field.
        /// </summary>
        IList<SalesFocus> list;
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="from">开始时间</param>
        /// <param name="to">结束时间</param>
        /// <param name="PrdCode">品号</param>
        /// <param name="SName">简称</param>
        /// <returns></returns>
        public IList<SalesFocus> Get(DateTime from, DateTime to, string PrdCode,string SName)
        {
            // A fresh list is assigned on every call, so a list returned earlier is not changed by
            // later calls.
            list = new List<SalesFocus>();
            // The date range is required and inclusive at both ends (BETWEEN), and it applies to
            // ModifyTime, not FocusDate. With the LEFT JOIN, headers with no customer row of the
            // same SName come back with a NULL Currency, and more than one customer row with that
            // SName repeats the header.
            string sql = @"SELECT SFID, BillNo,SalesMan,A.SName,A.UserID,A.ModifyTime,
FocusDate,A.IsAudit,A.AuditTime,A.AuditUserID,B.Currency
FROM  BL.SalesFocus AS A LEFT JOIN MD.Customer AS B ON B.SName=A.SName
WHERE   (A.ModifyTime BETWEEN @start AND @end) {0}
ORDER BY A.ModifyTime DESC";
            // An SName that is empty or contains 所有 adds no customer filter. Example: "ABC"
            // appends " and  A.SName=@SName".
            bool b2 = !string.IsNullOrEmpty(SName) && !SName.Contains("所有");
            sql = string.Format(sql, b2 ? " and  A.SName=@SName" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // The date bounds are always bound, because the range clause is fixed in the
                // template.
                db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
                db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
                if (b2)
                    db.AddInParameter(dbCommand, "@SName", DbType.AnsiString, SName);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        SalesFocus obj = new SalesFocus();
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.FocusDate = ReaderHelper.GetValue<string>(reader, "FocusDate");
                        obj.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        obj.SalesMan = ReaderHelper.GetValue<string>(reader, "SalesMan");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.AuditUserID = ReaderHelper.GetValue<string>(reader, "AuditUserID");
                        obj.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        obj.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="PrdCode">品号</param>
        /// <returns></returns>
        public IList<SalesFocus> GetM(string PrdCode)
        {
            // Reuses the shared field, replacing whatever list Get or an earlier GetM stored
            // there.
            list = new List<SalesFocus>();
            // Only audited forecasts (IsAudit=1) are returned.
            string sql = @"SELECT SFID, BillNo,UserID,ModifyTime,FocusDate
FROM         BL.SalesFocus 
WHERE   (IsAudit=1) {0}
ORDER BY ModifyTime DESC";
            // The product filter uses EXISTS on the detail lines, so a forecast with two lines of
            // product P01 is still returned once. An empty code or one containing 所有 skips it.
            bool b1 = !string.IsNullOrEmpty(PrdCode) && !PrdCode.Contains("所有");
            sql = string.Format(sql, b1 ? " and  EXISTS (SELECT 1 FROM BL.SalesFocusDetail AS C WHERE C.SFID=BL.SalesFocus.SFID AND C.PrdCode=@PrdCode)" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                if (b1)
                    db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, PrdCode);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        SalesFocus obj = new SalesFocus();
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.FocusDate = ReaderHelper.GetValue<string>(reader, "FocusDate");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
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
        /// <param name="SFID"></param>
        /// <returns></returns>
        public IList<SalesFocusDetail> GetDetail(string PrdCode, Guid SFID)
        {
            // The local list hides the field, so this method leaves the field unchanged.
            var list = new List<SalesFocusDetail>();
            // Lines whose product or header row is missing are dropped by the inner joins.
            // Currency comes from the customer that matches the product's SName, and Price from
            // MD.PrdPrice. Both are left joins, so either value can be NULL, and several price or
            // customer rows for one product repeat the line.
            string sql = @"SELECT DetailID, A.SFID, A.PrdCode, FocusQty,Amount,B.BoxStdQty,B.Pallet,B.SName,d.Currency,E.Price
FROM         BL.SalesFocusDetail AS A INNER JOIN 
dbo.PrdStdInfo AS B ON A.PrdCode = B.PrdCode INNER JOIN BL.SalesFocus AS C ON C.SFID=A.SFID 
LEFT join MD.Customer AS D ON D.SName=B.SName LEFT join MD.PrdPrice AS E ON E.PrdCode=A.PrdCode
WHERE     (1 = 1)  {0}{1}";
            bool b1 = !string.IsNullOrEmpty(PrdCode);
            // Guid.Empty stands for "no forecast given"; with an empty PrdCode as well, lines of
            // all forecasts are returned.
            bool b2 = !SFID.Equals(default(Guid));
            // Example: an SFID alone fills {1} with " and A.SFID=@SFID" and leaves {0} empty.
            sql = string.Format(sql, b1 ? " and A. PrdCode=@PrdCode" : string.Empty, b2 ? " and A.SFID=@SFID" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                if (b1)
                    db.AddInParameter(dbCommand, "@PrdCode", DbType.AnsiString, PrdCode);
                if (b2)
                    db.AddInParameter(dbCommand, "@SFID", DbType.Guid, SFID);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        SalesFocusDetail obj = new SalesFocusDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.FocusQty = ReaderHelper.GetValue<decimal>(reader, "FocusQty");
                        obj.Amount = ReaderHelper.GetValue<decimal>(reader, "Amount");
                        obj.BoxStdQty = ReaderHelper.GetValue<decimal>(reader, "BoxStdQty");
                        obj.Pallet = ReaderHelper.GetValue<string>(reader, "Pallet");
                        obj.Price = ReaderHelper.GetValue<decimal>(reader, "Price");
                        obj.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 打印查询明细
        /// </summary>
        /// <param name="SFID"></param>
        /// <returns></returns>
        public IList<SalesFocusDetail> GetD( Guid SFID)
        {
            var list = new List<SalesFocusDetail>();
            // Unlike GetDetail, MD.PrdPrice is joined with an inner join, so lines for products
            // without a price row are left out. Currency is not selected.
            string sql = @"SELECT DetailID, A.SFID, A.PrdCode, FocusQty,Amount,B.BoxStdQty,B.Pallet,D.Price
FROM         BL.SalesFocusDetail AS A INNER JOIN 
dbo.PrdStdInfo AS B ON A.PrdCode = B.PrdCode INNER JOIN BL.SalesFocus AS C ON C.SFID=A.SFID inner join 
MD.PrdPrice AS D ON D.PrdCode=B.PrdCode
WHERE     (1 = 1)  {0}";
            // An empty SFID adds no filter, so lines from every forecast are returned.
            bool b1 = !SFID.Equals(default(Guid));
            sql = string.Format(sql, b1 ?  " and A.SFID=@SFID" : string.Empty);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {

                if (b1)
                    db.AddInParameter(dbCommand, "@SFID", DbType.Guid, SFID);
                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        SalesFocusDetail obj = new SalesFocusDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        obj.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.FocusQty = ReaderHelper.GetValue<decimal>(reader, "FocusQty");
                        obj.Amount = ReaderHelper.GetValue<decimal>(reader, "Amount");
                        obj.BoxStdQty = ReaderHelper.GetValue<decimal>(reader, "BoxStdQty");
                        obj.Pallet = ReaderHelper.GetValue<string>(reader, "Pallet");
                        obj.Price = ReaderHelper.GetValue<decimal>(reader, "Price");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 新增主表
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(SqlTransaction trans, SalesFocus obj)
        {
            // ModifyTime is set by the server clock, and IsAudit and the audit columns are not
            // written, so table defaults apply. Runs inside the caller's transaction; returns true
            // when a row was inserted.
            string sql = @"INSERT INTO  BL.SalesFocus
                      (SFID, BillNo,SalesMan,SName,UserID, ModifyTime,FocusDate)
VALUES     (@SFID,@BillNo,@SalesMan,@SName,@UserID,GETDATE(),@FocusDate)";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                dbCommand.Transaction = trans;
                dbCommand.Parameters.AddWithValue("@SFID", obj.SFID);
                dbCommand.Parameters.AddWithValue("@BillNo", obj.BillNo);
                dbCommand.Parameters.AddWithValue("@SalesMan", obj.SalesMan);
                dbCommand.Parameters.AddWithValue("@SName", obj.SName);
                dbCommand.Parameters.AddWithValue("@UserID", obj.UserID);
                dbCommand.Parameters.AddWithValue("@FocusDate", obj.FocusDate);
                return (dbCommand.ExecuteNonQuery() > 0);
            }
        }
        /// <summary>
        /// 新增明细表
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddDetail(SqlTransaction trans, IList<SalesFocusDetail> list)
        {
            // Returns true only when the inserted row total equals list.Count, so an empty list
            // returns true. Example: two lines inserting one row each give count 2 and true.
            string sql = @"INSERT INTO  BL.SalesFocusDetail
                      (DetailID,SFID, PrdCode, FocusQty,Amount)
VALUES     (@DetailID,@SFID,@PrdCode,@FocusQty,@Amount)";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                dbCommand.Transaction = trans;
                int count = 0;
                foreach (var item in list)
                {
                    // Without clearing, AddWithValue would add duplicate parameter names on the
                    // second item.
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.AddWithValue("@DetailID", item.DetailID);
                    dbCommand.Parameters.AddWithValue("@SFID", item.SFID);
                    dbCommand.Parameters.AddWithValue("@PrdCode", item.PrdCode);
                    dbCommand.Parameters.AddWithValue("@FocusQty", item.FocusQty);
                    dbCommand.Parameters.AddWithValue("@Amount", item.Amount);
                    count += dbCommand.ExecuteNonQuery();
                }
                return (count == list.Count);
            }
        }
        /// <summary>
        /// 更新销售预测
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(SqlTransaction trans, SalesFocus obj)
        {
            // Changes only BillNo, SalesMan, SName and FocusDate; UserID, ModifyTime and the audit
            // columns stay as they are. Lines are saved separately with UpdateDetail.
            string sql = @"UPDATE    BL.SalesFocus
 SET            BillNo = @BillNo, SalesMan = @SalesMan,SName=@SName,FocusDate=@FocusDate
 WHERE     (SFID = @SFID)";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                dbCommand.Transaction = trans;
                dbCommand.Parameters.AddWithValue("@SFID", obj.SFID);
                dbCommand.Parameters.AddWithValue("@BillNo", obj.BillNo);
                dbCommand.Parameters.AddWithValue("@SalesMan", obj.SalesMan);
                dbCommand.Parameters.AddWithValue("@SName", obj.SName);
                dbCommand.Parameters.AddWithValue("@FocusDate", obj.FocusDate);
                return (dbCommand.ExecuteNonQuery() > 0);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(SalesFocus obj)
        {
            // Deletes only the header row; this statement does not touch BL.SalesFocusDetail.
            // Returns false when no row matched.
            string sql = @"DELETE FROM BL.SalesFocus WHERE (SFID = @ID)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.SFID);
                return (db.ExecuteNonQuery(dbCommand) > 0);
            }
        }
        /// <summary>
        /// 审核与反审核（不需事务）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(SalesFocus obj)
        {
            // AuditTime and AuditUserID are stamped and the unaudit stamp is cleared whatever
            // IsAudit is. Example: IsAudit false still leaves AuditTime set to now and
            // UnAuditUserID NULL.
            string sql = @"UPDATE BL.SalesFocus
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=NULL,UnAuditTime=Null
WHERE (SFID=@SFID)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@SFID", DbType.Guid, obj.SFID);
                db.AddInParameter(dbCommand, "@IsAudit", DbType.Boolean, obj.IsAudit);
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
        public bool UnAudit(SqlTransaction trans, SalesFocus obj)
        {
            // The mirror of UpdateIsAudit: it clears the audit stamp and records who unaudited and
            // when, inside the caller's transaction.
            var sql = @"
	update BL.SalesFocus
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where SFID=@SFID";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                // The command must be enlisted in the caller's transaction before it runs on that
                // connection.
                dbCommand.Transaction = trans;
                try
                {
                    db.AddInParameter(dbCommand, "@SFID", DbType.Guid, obj.SFID);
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
        /// 更新明细
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateDetail(SqlTransaction trans, IList<SalesFocusDetail> list)
        {
            // Upsert per line: an existing DetailID is updated in place; otherwise a row is
            // inserted with a server NEWID(), not the item's DetailID, so the stored id differs
            // from the object's. Lines that are not in the list are left in the table.
            string sql = @"IF EXISTS (SELECT 1 FROM BL.SalesFocusDetail WHERE DetailID=@DetailID)
UPDATE BL.SalesFocusDetail SET SFID=@SFID,PrdCode=@PrdCode,FocusQty=@FocusQty,Amount=@Amount 
WHERE DetailID=@DetailID
ELSE
INSERT INTO BL.SalesFocusDetail(DetailID,SFID,PrdCode,FocusQty,Amount) 
VALUES(NEWID(),@SFID,@PrdCode,@FocusQty,@Amount)";
            using (SqlCommand dbCommand = trans.Connection.CreateCommand())
            {
                dbCommand.CommandText = sql;
                dbCommand.Transaction = trans;
                int count = 0;
                foreach (var item in list)
                {
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.AddWithValue("@DetailID", item.DetailID);
                    dbCommand.Parameters.AddWithValue("@SFID", item.SFID);
                    dbCommand.Parameters.AddWithValue("@PrdCode", item.PrdCode);
                    dbCommand.Parameters.AddWithValue("@FocusQty", item.FocusQty);
                    dbCommand.Parameters.AddWithValue("@Amount", item.Amount);
                    // Each item runs exactly one branch. Example: one existing line and one new
                    // line give 1 + 1 = 2, which equals list.Count, so the method returns true.
                    count += dbCommand.ExecuteNonQuery();
                }
                return (count == list.Count);
            }
        }
    }
}
