/*
 * Reads warehouse query data: real-time material stock, stock-in record headers and their details,
 * return and stock-out headers with their details, and the BOM materials for a product along with
 * their stock. Each method builds a SQL text and splices any optional filter clause into a {0} or
 * {1} placeholder. It adds a parameter only for a clause that was actually spliced in, then runs
 * the command through the db member from the base class. Each reader row becomes a new entity
 * through ReaderHelper.GetValue calls by column name. No state is kept between calls: every call
 * creates and disposes its own command and reader, and returns an empty list when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Windows.Forms;

///<summary>
///数据访问类:MtrStockInRecDAL
///</summary>
/// 
namespace IXTADOR.WMS.Data.Query.StockIn
{
    /// <summary>
    /// Query-only data access for stock, stock-in, return and stock-out views. It declares no
    /// fields of its own and relies on the db member from BaseDAL for commands and readers.
    /// </summary>
    public class MtrStockInRecDAL:BaseDAL
    {
        #region 基础方法

        /// <summary>
        /// 获取物料实时库存数据
        /// </summary>
        /// <param name="mtrCode">物料编码</param>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> Get(string mtrCode)
        {
            // Holds one entity per reader row. It stays empty, not null, when no row matches.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock>();
            // The (1 = 1) term lets the optional clause be appended into {0} as " and ..." without
            // checking whether a WHERE condition already exists. Rows come back newest UpdateTime
            // first.
            string sql = @"SELECT    A.StkID, A.MtrID, A.StkQty, A.UpdateTime,A.UserID, B.MtrCode,B.MtrName,B.MtrSpec
FROM   BL.MtrRealTimeStock AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID 
WHERE     (1 = 1){0}
ORDER BY A.UpdateTime DESC";
            // Null and empty codes both turn the filter off, so Get(null) and Get("") return every
            // stock row joined to its material.
            bool fillter = !string.IsNullOrEmpty(mtrCode);
            // Example: mtrCode "M01" makes the WHERE read (1 = 1) and B.MtrCode=@MtrCode. With no
            // code, {0} becomes empty and the SQL stays valid.
            sql = string.Format(sql, fillter ? " and  B.MtrCode=@MtrCode" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                // The parameter is added under the same flag that spliced the clause in, so the
                // text and the parameter set agree. Changing one without the other leaves @MtrCode
                // undeclared or unused.
                if (fillter)
                {
                    this.db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, mtrCode);
                }
                // The nested using blocks dispose the reader before the command, and all rows are
                // read into the list before the method returns.
                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock();
                        // Columns are read by name, so renaming a column in the SELECT list must
                        // be matched here. Because of the INNER JOIN, stock rows whose MtrID has
                        // no Material row never reach this loop.
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.StkID = ReaderHelper.GetValue<Guid>(reader, "StkID");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.StkQty = ReaderHelper.GetValue<decimal>(reader, "StkQty");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.UpdateTime = ReaderHelper.GetValue<DateTime>(reader, "UpdateTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns stock-in record headers whose ModifyTime lies in the window from..to, newest
        /// first, optionally narrowed to one bill number.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec> GetRec(DateTime from, DateTime to, string billNo)
        {
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec>();
            // The incoming @start and @end are copied into the local variables @startTMP and
            // @endTMP, and the WHERE compares against those locals. BETWEEN includes both ends, so
            // a row stamped exactly at to is returned.
            string sql = @"DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT     A.RecID, A.BillNo,A.StockCode, A.ModifyTime, A.UserID, 
A.ConfirmStatus, A.ConfirmUserID, A.ConfirmTime,A.PayStatus,A.CreateListStatus
FROM   BL.MtrStockInRec AS A
WHERE     (A.ModifyTime BETWEEN @startTMP AND @endTMP){0}
ORDER BY A.ModifyTime DESC";
            bool fillter = !string.IsNullOrEmpty(billNo);
            // With billNo "B100" the clause AND (A.BillNo = @billNo) lands in {0}. A null or empty
            // billNo leaves only the time window.
            sql = string.Format(sql, fillter ? " AND (A.BillNo = @billNo)" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                // Both date parameters are always added, because the DECLARE line references them
                // in every variant of the SQL.
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                if (fillter)
                {
                    // billNo is sent as DbType.String, while the other code filters in this class
                    // use DbType.AnsiString.
                    this.db.AddInParameter(cmd, "@billNo", DbType.String, billNo);
                }

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec();
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.StockCode = ReaderHelper.GetValue<string>(reader, "StockCode");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        // ConfirmStatus is read as bool and ConfirmTime as DateTime, through the
                        // same helper used for every column.
                        obj.ConfirmStatus = ReaderHelper.GetValue<bool>(reader, "ConfirmStatus");
                        obj.ConfirmUserID = ReaderHelper.GetValue<string>(reader, "ConfirmUserID");
                        obj.ConfirmTime = ReaderHelper.GetValue<DateTime>(reader, "ConfirmTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Runs the same header query as GetRec with no bill-number clause. Rows depend only on the
        /// from/to window, with the same columns, mapping and newest-first order.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec> GetRe(DateTime from, DateTime to, string UserID)
        {
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec>();
            string sql = @"DECLARE @startTMP datetime = @start, @endTMP datetime = @end;
SELECT     A.RecID, A.BillNo,A.StockCode, A.ModifyTime, A.UserID, 
A.ConfirmStatus, A.ConfirmUserID, A.ConfirmTime,A.PayStatus,A.CreateListStatus
FROM   BL.MtrStockInRec AS A
WHERE     (A.ModifyTime BETWEEN @startTMP AND @endTMP)
ORDER BY A.ModifyTime DESC";

            // This SQL has no placeholder, so it goes to the command as written, without
            // string.Format.
            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRec();
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.StockCode = ReaderHelper.GetValue<string>(reader, "StockCode");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ConfirmStatus = ReaderHelper.GetValue<bool>(reader, "ConfirmStatus");
                        obj.ConfirmUserID = ReaderHelper.GetValue<string>(reader, "ConfirmUserID");
                        obj.ConfirmTime = ReaderHelper.GetValue<DateTime>(reader, "ConfirmTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 获取入库单明细数据
        /// </summary>
        /// <param name="recID">记录ID</param>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRecDetail> GetRecDetail(Guid recID)
        {
            // Collects every detail line of one stock-in record.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRecDetail> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRecDetail>();
            // Both joins are INNER, so a detail row is returned only when its MtrID has a Material
            // row and its SNID has a MtrLablePrint row. The query has no ORDER BY, so the database
            // decides the row order.
            string sql = @"SELECT A.DetailID, A.RecID, A.SNID, A.MtrID, A.StkPos,A.StkPosUserID,A.StkPosTime,B.MtrName,B.MtrCode,B.MtrSpec,C.SN
FROM   BL.MtrStockInRecDetail AS A INNER JOIN MD.Material AS B ON A.MtrID=B.MtrID INNER JOIN dbo.MtrLablePrint
AS C ON A.SNID=C.SNID
WHERE     (A.RecID = @recID)";

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                // recID is always bound. Guid.Empty gets no special handling here and simply
                // matches rows stored with that RecID.
                this.db.AddInParameter(cmd, "@recID", DbType.Guid, recID);

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRecDetail obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrStockInRecDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.SNID = ReaderHelper.GetValue<Guid>(reader, "SNID");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        // SN comes from the label table C, the material name, code and spec from
                        // B, and the ids and stock-position fields from the detail row A.
                        obj.SN = ReaderHelper.GetValue<string>(reader, "SN");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.StkPos = ReaderHelper.GetValue<string>(reader, "StkPos");
                        obj.StkPosUserID = ReaderHelper.GetValue<string>(reader, "StkPosUserID");
                        obj.StkPosTime = ReaderHelper.GetValue<DateTime>(reader, "StkPosTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取库存数据
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="mtrName"></param>
        /// <param name="opUserID"></param>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> GetQty(DateTime from, DateTime to, string mtrName, string opUserID)
        {
            // Collects stock rows whose UpdateTime falls in the window, optionally narrowed by
            // material name and by user.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock>();
            // Two placeholders, {0} for the material name and {1} for the user, are filled
            // independently. Unlike Get, the window on A.UpdateTime always applies here, and there
            // is no ORDER BY.
            string sql = @"SELECT     A.StkID, A.MtrID, A.StkQty,A.UserID,A.UpdateTime,B.MtrName,B.MtrCode,B.MtrSpec
FROM         BL.MtrRealTimeStock AS A INNER JOIN MD.Material AS B ON A.MtrID=B.MtrID
WHERE     (A.UpdateTime BETWEEN @start AND @end){0}{1}";
            bool fillterName = !string.IsNullOrEmpty(mtrName);
            bool fillterUser = !string.IsNullOrEmpty(opUserID);
            // Example: mtrName "Bolt" with an empty opUserID gives WHERE (A.UpdateTime BETWEEN
            // @start AND @end) AND (MtrName = @mtrName). With both set, both clauses are appended
            // in that order, so rows must match both.
            sql = string.Format(sql, fillterName ? " AND (MtrName = @mtrName)" : string.Empty, fillterUser ? " AND (UserID = @usr)" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                // Each parameter is guarded by the same flag as its clause, so all four filter
                // combinations keep the SQL and the parameters consistent.
                if (fillterName)
                {
                    this.db.AddInParameter(cmd, "@mtrName", DbType.String, mtrName);
                }
                if (fillterUser)
                {
                    this.db.AddInParameter(cmd, "@usr", DbType.String, opUserID);
                }

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock();
                        // This loop assigns ids, quantity, user and the three material fields from
                        // the joined row.
                        obj.StkID = ReaderHelper.GetValue<Guid>(reader, "StkID");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.StkQty = ReaderHelper.GetValue<decimal>(reader, "StkQty");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Lists the materials on a product's BOM together with their current stock. Only BOM
        /// headers for the given PrdCode with IsAudit=1 and IsAble=1 count.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> GetQtyByPrdCode(string prdCode)
        {
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock>();
            // The chain PBOM, PrdStdInfo, PBOMDetail, Material uses INNER joins, so the product
            // must exist in PrdStdInfo. Stock is LEFT joined, so a BOM material with no
            // MtrRealTimeStock row still yields a row with a NULL StkQty. A material with several
            // stock rows yields one row per stock row.
            string sql = @"SELECT A.PrdCode,D.MtrCode,D.MtrName,E.StkQty
FROM  MD.PBOM AS A INNER JOIN dbo.PrdStdInfo AS  B ON  A.PrdCode = B.PrdCode INNER JOIN 
MD.PBOMDetail AS C ON A.BID=C.BID INNER JOIN MD.Material AS D ON C.MtrID=D.MtrID
left join BL.MtrRealTimeStock AS E ON C.MtrID=E.MtrID
where A.PrdCode=@PrdCode and A.IsAudit=1  AND A.IsAble=1";

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {


                // prdCode is always bound as AnsiString. Unlike the optional filters there is no
                // empty check, so an empty code runs the query with that value.
                this.db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString, prdCode);
                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrRealTimeStock();
                        // Only StkQty, MtrName and MtrCode are assigned here; the ids and the
                        // other stock properties are not set by this method.
                        obj.StkQty = ReaderHelper.GetValue<decimal>(reader, "StkQty");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取退库单信息
        /// </summary>
        /// <param name="returnNo"></param>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrReturn> GetReturn(DateTime from, DateTime to, string returnNo)
        {
            // Returns return-note headers in the inclusive ModifyTime window, newest first,
            // optionally for one ReturnNo.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrReturn> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrReturn>();
            // Unlike GetRec, the date parameters are compared directly, without DECLARE copies.
            string sql = @"SELECT RecID,ReturnNo,ReturnReson,UserID, ModifyTime
FROM  BL.MtrReturn 
WHERE     (ModifyTime BETWEEN @start AND @end){0}
ORDER BY ModifyTime DESC";
            bool fillter = !string.IsNullOrEmpty(returnNo);
            // An empty returnNo leaves only the time window. A value appends and
            // ReturnNo=@ReturnNo, and its AnsiString parameter is added below.
            sql = string.Format(sql, fillter ? " and  ReturnNo=@ReturnNo" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);

                if (fillter)
                {
                    this.db.AddInParameter(cmd, "@ReturnNo", DbType.AnsiString, returnNo);
                }

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrReturn obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrReturn();
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.ReturnNo = ReaderHelper.GetValue<string>(reader, "ReturnNo");
                        obj.ReturnReson = ReaderHelper.GetValue<string>(reader, "ReturnReson");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取（某一）退库单的所有明细
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrReturnDetail> GetReturnDetail(string returnNo,Guid RecID)
        {
            // Collects return detail lines, each joined to its material and serial label.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrReturnDetail> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrReturnDetail>();
            // The WHERE starts from (1 = 1) so that neither, one or both filters can be appended.
            // With both filters off, every return detail with a matching material and label row is
            // returned.
            string sql = @"SELECT DetailID, A.RecID, A.MtrID,A.SNID,A.Qty,B.MtrCode,B.MtrSpec,B.MtrName,C.SN
FROM    BL.MtrReturnDetail AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
dbo.MtrLablePrint AS C ON A.SNID = C.SNID
WHERE     (1 = 1){0}{1}";
            bool fillter = !string.IsNullOrEmpty(returnNo);
            // default(Guid), that is Guid.Empty, turns the record filter off, so passing it means
            // any record.
            bool fillter2 = RecID!=default(Guid);
            // Example: a null returnNo and a non-empty RecID give WHERE (1 = 1) and
            // A.RecID=@RecID. Both set give and ReturnNo=@ReturnNo and A.RecID=@RecID, so rows
            // must match both.
            sql = string.Format(sql, fillter ? " and  ReturnNo=@ReturnNo" : string.Empty, fillter2 ? " and A.RecID=@RecID" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                // The parameters follow the same flags as the clauses, so neither is bound when
                // its clause is absent.
                if (fillter)
                {
                    this.db.AddInParameter(cmd, "@ReturnNo", DbType.AnsiString, returnNo);
                }

                if (fillter2)
                {
                    this.db.AddInParameter(cmd, "@RecID", DbType.Guid, RecID);
                }

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrReturnDetail obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrReturnDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.RecID = ReaderHelper.GetValue<Guid>(reader, "RecID");
                        obj.SNID = ReaderHelper.GetValue<Guid>(reader, "SNID");
                        obj.SN = ReaderHelper.GetValue<string>(reader, "SN");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        // Qty is read as decimal from the detail table A, while SN comes from the
                        // label table C.
                        obj.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取出库单信息
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrOut> GetOut(DateTime from, DateTime to)
        {
            // Stock-out headers in the inclusive ModifyTime window, newest first. No other filter
            // can be applied.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrOut> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrOut>();
            string sql = @"SELECT MSOID,MSNo,NewLineStock,UserID, ModifyTime,ConfirmStatus,ConfirmUserID,ConfirmTime
FROM  BL.MtrStockOut 
WHERE     (ModifyTime BETWEEN @start AND @end)
ORDER BY ModifyTime DESC";
           

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmd, "@start", DbType.DateTime, from);
                this.db.AddInParameter(cmd, "@end", DbType.DateTime, to);

               

                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrOut obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrOut();
                        obj.MSOID = ReaderHelper.GetValue<Guid>(reader, "MSOID");
                        obj.MSNo = ReaderHelper.GetValue<string>(reader, "MSNo");
                        // NewLineStock is read as a string. ConfirmStatus, ConfirmUserID and
                        // ConfirmTime use the same mapping as the stock-in headers.
                        obj.NewLineStock = ReaderHelper.GetValue<string>(reader, "NewLineStock");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.ConfirmStatus = ReaderHelper.GetValue<bool>(reader, "ConfirmStatus");
                        obj.ConfirmUserID = ReaderHelper.GetValue<string>(reader, "ConfirmUserID");
                        obj.ConfirmTime = ReaderHelper.GetValue<DateTime>(reader, "ConfirmTime");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 获取（某一）出库单的所有明细
        /// </summary>
        /// <returns></returns>
        public IList<IXTADOR.WMS.Entity.Query.StockIn.MtrOutDetail> GetOutDetail(string MSNo, Guid MSOID)
        {
            // Works like GetReturnDetail but for stock-out lines. MSNo and MSOID are optional
            // filters, and with both off every joined detail row is returned.
            List<IXTADOR.WMS.Entity.Query.StockIn.MtrOutDetail> result = new List<IXTADOR.WMS.Entity.Query.StockIn.MtrOutDetail>();
            string sql = @"SELECT DetailID, A.MSOID, A.SNID,A.MtrID,A.Qty,B.MtrCode,B.MtrSpec,B.MtrName,C.SN
FROM    BL.MtrStockOutDetail AS A INNER JOIN MD.Material AS B ON A.MtrID = B.MtrID INNER JOIN
dbo.MtrLablePrint AS C ON A.SNID = C.SNID
WHERE     (1 = 1){0}{1}";
            bool fillter = !string.IsNullOrEmpty(MSNo);
            // default(Guid) turns the MSOID filter off, the same way RecID does in
            // GetReturnDetail.
            bool fillter2 = MSOID != default(Guid);
            // Clause order is MSNo then MSOID, matching {0} then {1}. In the text the MSNo column
            // has no table prefix.
            sql = string.Format(sql, fillter ? " and  MSNo=@MSNo" : string.Empty, fillter2 ? " and A.MSOID=@MSOID" : string.Empty);

            using (DbCommand cmd = this.db.GetSqlStringCommand(sql))
            {
                if (fillter)
                {
                    this.db.AddInParameter(cmd, "@MSNo", DbType.AnsiString, MSNo);
                }

                if (fillter2)
                {
                    this.db.AddInParameter(cmd, "@MSOID", DbType.Guid, MSOID);
                }

                // The SQL has no ORDER BY, so the database decides the order of the returned rows.
                using (IDataReader reader = this.db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Query.StockIn.MtrOutDetail obj = new IXTADOR.WMS.Entity.Query.StockIn.MtrOutDetail();
                        obj.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        obj.MSOID = ReaderHelper.GetValue<Guid>(reader, "MSOID");
                        obj.SNID = ReaderHelper.GetValue<Guid>(reader, "SNID");
                        obj.SN = ReaderHelper.GetValue<string>(reader, "SN");
                        obj.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        obj.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                        result.Add(obj);
                    }
                }
            }
            return result;
        }
        
        #endregion
    }
}
