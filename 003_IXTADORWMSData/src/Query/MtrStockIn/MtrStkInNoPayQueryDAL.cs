/*
 * Finds stock-in receipts that are confirmed but not yet listed for payment, prices their labelled
 * quantities from purchase order and material price data, and writes chosen rows into payment
 * tables. The first Get returns summary rows in a modification-time window, the second Get returns
 * one receipt's lines, and GetPayInfoDetail reads saved summary rows back by PayListRowID. Add,
 * AddDetail and UpdateCreateListStatus all run on a caller-owned SqlTransaction, so the caller can
 * copy summary and detail rows and flag the receipts as one unit. BatchAdd copies summaries on its
 * own connection, without PayListRowID.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Query.MtrStockIn;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.Query.MtrStockIn
{
    /// <summary>
    /// 物料入库应付款统计Data
    /// </summary>
    public class MtrStkInNoPayQueryDAL : BaseDAL
    {
        /// <summary>
        /// Keeps receipts whose ModifyTime lies between from and to, both ends included, with
        /// ConfirmStatus 1 and CreateListStatus 0. Each label line is priced as Qty*Price and the
        /// prices are summed per group. For example, labels of 10 and 4 at price 2.5 give 25 + 10 =
        /// 35. Because the grouping also includes SName, PaymentCycle, Currency and POBillNo, a
        /// receipt whose labels span two purchase orders returns two rows with the same RecID.
        /// Receipts with no row in any joined table are dropped by the inner joins.
        /// </summary>
        public IList<MtrStkInNoPayQuery> Get(DateTime from, DateTime to,string BillNo)
        {
            List<MtrStkInNoPayQuery> lst = new List<MtrStkInNoPayQuery>();

            // The script passes through string.Format, so any brace added to it must be doubled.
            // The {0} slot takes either the bill-number clause or nothing. Both temp tables are
            // dropped at the end of the same batch.
            string sql = @"declare @dtFrom datetime,@dtTo datetime;
  set @dtFrom=@dtF;
  set @dtTo=@dtT;
  select * into #TMPMtrStockInRec from BL.MtrStockInRec where ModifyTime between @dtFrom and @dtTo and ConfirmStatus=1 and CreateListStatus=0 {0}
  select A.*,E.PaymentCycle,E.Currency,G.SName,H.Price,C.Qty,C.Qty*H.Price Amount,E.BillNo POBillNo into #TMPMtrStockInRec2 from #TMPMtrStockInRec AS A 
  inner join BL.MtrStockInRecDetail AS B on A.RecID=B.RecID 
  inner join MtrLablePrint AS C ON B.SNID=C.SNID
  inner join BL.PurchaseOrderDetail AS D on C.PODetailID=D.DetailID
  inner join BL.PurchaseOrder AS E on D.POID=E.POID
  inner join MD.Material AS F ON B.MtrID=F.MtrID
  inner join MD.Supplier AS G ON F.SID=G.SID
  inner join MD.MtrPrice AS H ON B.MtrID=H.MtrID
  select RecID,BillNo,StockCode,SName,Sum(Amount) Amount,PaymentCycle,Currency,POBillNo,ModifyTime,CreateListStatus from #TMPMtrStockInRec2 
  group by RecID,BillNo,StockCode,SName,PaymentCycle,Currency,POBillNo,ModifyTime,CreateListStatus
  drop table #TMPMtrStockInRec,#TMPMtrStockInRec2";

            // A null or empty BillNo means no bill-number filter.
            bool hasBillNo = !string.IsNullOrEmpty(BillNo);
  
            // Only the fixed clause text is spliced into the SQL, and the bill number itself
            // travels as the @No parameter.
            sql = string.Format(sql, hasBillNo ?" AND (BillNo = @No)" : string.Empty);
            using (DbCommand cmm = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmm, "@dtF", DbType.DateTime, from);
                this.db.AddInParameter(cmm, "@dtT", DbType.DateTime, to);
                // @No is added only when the clause that references it is present.
                if (hasBillNo)
                {
                    this.db.AddInParameter(cmm, "@No", DbType.String, BillNo);
                }
                // The rows read here come from the grouped SELECT, the only statement in the
                // script that returns rows.
                using (IDataReader rdr = this.db.ExecuteReader(cmm))
                {
                    while (rdr.Read())
                    {
                        MtrStkInNoPayQuery entity = new MtrStkInNoPayQuery();
                        entity.POBillNo = ReaderHelper.GetValue<string>(rdr, "POBillNo");
                        entity.BillNo = ReaderHelper.GetValue<string>(rdr, "BillNo");
                        entity.Currency = ReaderHelper.GetValue<string>(rdr, "Currency");
                        entity.PaymentCycle = ReaderHelper.GetValue<int>(rdr, "PaymentCycle");
                        entity.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                        entity.Amount = ReaderHelper.GetValue<decimal>(rdr, "Amount");
                        entity.ModifyTime = ReaderHelper.GetValue<DateTime>(rdr, "ModifyTime");
                        entity.SName = ReaderHelper.GetValue<string>(rdr, "SName");
                        entity.StockCode = ReaderHelper.GetValue<string>(rdr, "StockCode");
                        entity.CreateListStatus = ReaderHelper.GetValue<Boolean>(rdr, "CreateListStatus");
                        // The query keeps only rows with CreateListStatus 0, so every row returned
                        // here starts out selected.
                        entity.IsSelected = !entity.CreateListStatus;
                        lst.Add(entity);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Uses the same join chain as the summary query but takes one receipt and does not group.
        /// For a receipt returned by the first Get, the Amounts here add up to the total of its
        /// summary rows. This method does not check confirmation or listing status.
        /// </summary>
        public IList<MtrStkInNoPayQueryDetail> Get(Guid recID)
        {
            List<MtrStkInNoPayQueryDetail> lst = new List<MtrStkInNoPayQueryDetail>();
            string sql = @"select B.RecID,H.Price,C.Qty,C.Qty*H.Price Amount,E.BillNo POBillNo,MtrCode,MtrName from BL.MtrStockInRecDetail AS B 
  inner join MtrLablePrint AS C ON B.SNID=C.SNID
  inner join BL.PurchaseOrderDetail AS D on C.PODetailID=D.DetailID
  inner join BL.PurchaseOrder AS E on D.POID=E.POID
  inner join MD.Material AS F ON B.MtrID=F.MtrID
  inner join MD.Supplier AS G ON F.SID=G.SID
  inner join MD.MtrPrice AS H ON B.MtrID=H.MtrID
  where B.RecID=@RecID";


            try
            {
                using (DbCommand cmm = this.db.GetSqlStringCommand(sql))
                {
                    this.db.AddInParameter(cmm, "@RecID", DbType.Guid, recID);
                    using (IDataReader rdr = this.db.ExecuteReader(cmm))
                    {
                        while (rdr.Read())
                        {
                            MtrStkInNoPayQueryDetail entity = new MtrStkInNoPayQueryDetail();
                            entity.Qty = ReaderHelper.GetValue<decimal>(rdr, "Qty");
                            entity.Price = ReaderHelper.GetValue<decimal>(rdr, "Price");
                            entity.MtrName = ReaderHelper.GetValue<string>(rdr, "MtrName");
                            entity.Amount = ReaderHelper.GetValue<decimal>(rdr, "Amount");
                            entity.MtrCode = ReaderHelper.GetValue<string>(rdr, "MtrCode");
                            entity.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                            lst.Add(entity);
                        }
                    }
                }
            }
            catch
            {
                // The rethrow passes the exception up unchanged, and the using blocks still
                // dispose the reader and command.
                throw;
            }
            return lst;
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="list"></param>
        public void BatchAdd(IList<MtrStkInNoPayQuery> list)
        {
            // Works on a fresh connection of its own, so this write does not take part in any
            // transaction the caller holds.
            using (SqlConnection conn = this.db.CreateConnection() as SqlConnection)
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                // Once any mapping is added, only the mapped columns are copied. Every mapped name
                // must therefore exist as a column in the DataTable that ListToDataTable builds
                // from the entity.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                {
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RecID", "RecID"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("BillNo", "BillNo"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StockCode", "StockCode"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SName", "SName"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PaymentCycle", "PaymentCycle"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("POBillNo", "POBillNo"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PayTime", "PayTime"));
                    bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("ModifyTime", "ModifyTime"));
                    bulkCopy.DestinationTableName = "dbo.MtrPayInfoDetail";
                    DataTable dt = _Collection.ListToDataTable(list);
                    try
                    {
                        bulkCopy.WriteToServer(dt);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the same columns as BatchAdd plus PayListRowID, inside the caller's transaction,
        /// so the rows commit or roll back with the caller's other work.
        /// </summary>
        public void Add(SqlTransaction trans, IList<MtrStkInNoPayQuery> list)
        {
            SqlConnection conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RecID", "RecID"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("BillNo", "BillNo"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StockCode", "StockCode"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("SName", "SName"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PaymentCycle", "PaymentCycle"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("POBillNo", "POBillNo"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PayTime", "PayTime"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("ModifyTime", "ModifyTime"));
                // PayListRowID is the key that GetPayInfoDetail later filters on.
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PayListRowID", "PayListRowID"));
                bulkCopy.DestinationTableName = "dbo.MtrPayInfoDetail";
                DataTable dt = _Collection.ListToDataTable(list);
                try
                {
                    bulkCopy.WriteToServer(dt);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies receipt lines, such as those from the second Get, into dbo.MtrStkInPayDetail
        /// inside the caller's transaction.
        /// </summary>
        public void AddDetail(SqlTransaction trans, IList<MtrStkInNoPayQueryDetail> list)
        {
            SqlConnection conn = trans.Connection;
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))
            {
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RecID", "RecID"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("MtrCode", "MtrCode"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("MtrName", "MtrName"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Qty", "Qty"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Price", "Price"));
                bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bulkCopy.DestinationTableName = "dbo.MtrStkInPayDetail";

                DataTable dt = _Collection.ListToDataTable(list);
                try
                {
                    bulkCopy.WriteToServer(dt);
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Marks each receipt as listed so that the first Get no longer returns it. Returns true
        /// only when the affected-row count adds up to lst.Count. For example, three receipts
        /// matching one row each give 3 == 3, and an empty list gives 0 == 0, which is true. If a
        /// RecID matches nothing, the result is false, but the earlier updates remain in the
        /// transaction for the caller to commit or roll back.
        /// </summary>
        public bool UpdateCreateListStatus(SqlTransaction trans, List<MtrStkInNoPayQuery> lst)
        {
            int num = 0;
            var sql = "UPDATE BL.MtrStockInRec SET CreateListStatus = 1  WHERE RecID = @id;";
            // The command is built from the transaction's connection and bound to trans, because a
            // command on that connection must enlist in its open transaction.
            using (SqlCommand cmm = trans.Connection.CreateCommand())
            {
                cmm.CommandText = sql;
                cmm.Transaction = trans;
                // The parameter is created without a value. The loop then reuses this one command
                // and sets only the value for each receipt.
                this.db.AddInParameter(cmm, "@id", DbType.Guid);
                SqlParameterCollection paramCol = cmm.Parameters;
                foreach (var entity in lst)
                {
                    // A RecID that appears twice in lst runs the update twice, and each run counts
                    // its matched row.
                    paramCol["@id"].Value = entity.RecID;
                    num += cmm.ExecuteNonQuery();
                }
                return lst.Count == num;
            }
        }


        /// <summary>
        /// Reads back summary rows saved by Add for one payment list. The query selects every
        /// column, so each column name read below must exist in MtrPayInfoDetail.
        /// </summary>
        public IList<MtrStkInNoPayQuery> GetPayInfoDetail(Guid payRowID)
        {
            List<MtrStkInNoPayQuery> lst = new List<MtrStkInNoPayQuery>();
            string sql = @"select * from MtrPayInfoDetail where PayListRowID=@ID";
            using (DbCommand cmm = this.db.GetSqlStringCommand(sql))
            {
                this.db.AddInParameter(cmm, "@ID", DbType.Guid, payRowID);
                using (IDataReader rdr = this.db.ExecuteReader(cmm))
                {
                    while (rdr.Read())
                    {
                        MtrStkInNoPayQuery entity = new MtrStkInNoPayQuery();
                        entity.POBillNo = ReaderHelper.GetValue<string>(rdr, "POBillNo");
                        entity.BillNo = ReaderHelper.GetValue<string>(rdr, "BillNo");
                        entity.Currency = ReaderHelper.GetValue<string>(rdr, "Currency");
                        entity.PaymentCycle = ReaderHelper.GetValue<int>(rdr, "PaymentCycle");
                        entity.RecID = ReaderHelper.GetValue<Guid>(rdr, "RecID");
                        entity.Amount = ReaderHelper.GetValue<decimal>(rdr, "Amount");
                        entity.ModifyTime = ReaderHelper.GetValue<DateTime>(rdr, "ModifyTime");
                        entity.SName = ReaderHelper.GetValue<string>(rdr, "SName");
                        entity.StockCode = ReaderHelper.GetValue<string>(rdr, "StockCode");
                        // PayTime is turned into text with DateTime.ToString(), which uses the
                        // current culture's format.
                        entity.PayTimeStr = ReaderHelper.GetValue<DateTime>(rdr, "PayTime").ToString();
                        lst.Add(entity);
                    }
                }
            }
            return lst;
        }
    }
}
