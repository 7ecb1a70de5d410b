/*
 * Builds accounts-receivable data from stock-out batches and approved product returns, then saves
 * and reads it back. The date-range Get returns one summed row per stock-out batch that is not yet
 * on a receivables list, plus one negated row per approved, unlisted return. The two per-ID
 * queries return priced line items for either kind of row. Add, AddDetail and
 * UpdateCreateListStatus all run on the caller's SqlTransaction, so the saved rows and the batch
 * status flags commit or roll back together. BatchAdd writes on its own connection without a
 * transaction. GetReceivablesDetail reads back the rows saved under one crediting list.
 */
using System;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXTADOR.WMS.Entity.Query.StockOut;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    /// <summary>
    /// 应收账款明细表
    /// </summary>
    public class PrdReceivablesDetailDAL : BaseDAL
    {
        /// <summary>
        /// The SQL copies StockOutPlanCat rows in the inclusive time range with CreateListStatus=0
        /// into a temp table, optionally narrowed by bill number. It joins them to detail, plan,
        /// price and customer rows to get Qty*Price per line, then groups by batch and sums. For
        /// example, lines of 10×2.5 and 4×3 give Amount 37. UNION ALL appends approved returns
        /// (AuditStatus=1, ReceivablesStatus null or 0) with negated amounts, so 2 units at 3 give
        /// -6. The return branch is not limited by the date range or the bill number.
        /// </summary>
        public IList<PrdReceivablesDetail> Get(DateTime from, DateTime to,string BillNo)
        {
            List<PrdReceivablesDetail> result = new List<PrdReceivablesDetail>();
            // {0} is the only string.Format placeholder, so this SQL text must not contain any
            // other curly braces. Both temp tables are created and dropped within this one batch.
            string commandText = @"declare @dtFrom datetime,@dtTo datetime;
set @dtFrom=@dtF;
set @dtTo=@dtT;
select * into #TMPStockOutPlanCat from StockOutPlanCat where StkOutTime between @dtFrom and @dtTo and CreateListStatus=0 {0}
SELECT     A.CatID, A.StkOutBillNo, A.StkOutConfirmUserID, A.StkOutTime, B.PrdCode, B.Qty, X.Customer, 
X.BillNo,D.Price,X.RecID,E.Currency,E.PaymentCycle,B.Qty*D.Price Amount,A.CreateListStatus into #TMPStockOutPlanCat2
FROM #TMPStockOutPlanCat AS A INNER JOIN
StockOutPlanCatDetail AS B ON A.CatID = B.CatID INNER JOIN
StockOutPlan AS X ON A.RecID = X.RecID LEFT JOIN
MD.PrdPrice AS D ON B.PrdCode=D.PrdCode left join
MD.Customer AS E ON X.Customer=E.SName
select CatID,RecID,StkOutBillNo,Customer,Sum(Amount) Amount,PaymentCycle,Currency,StkOutTime,CreateListStatus from #TMPStockOutPlanCat2 
group by CatID,RecID,StkOutBillNo,Customer,PaymentCycle,Currency,StkOutTime,CreateListStatus
union all
select RowID CatID,RowID RecID,BillNo StkOutBillNo,Customer,-A.Qty*D.Price Amount,E.PaymentCycle,E.Currency,OpTime StkOutTime,ReceivablesStatus CreateListStatus from PrdReturnGoods AS A LEFT JOIN
MD.PrdPrice AS D ON A.PrdCode=D.PrdCode left join
MD.Customer AS E ON A.Customer=E.SName
WHERE A.AuditStatus=1 AND ISNULL(A.ReceivablesStatus,0)=0
drop table #TMPStockOutPlanCat,#TMPStockOutPlanCat2";
            bool hasBillNo = !string.IsNullOrEmpty(BillNo);
            // The filter text and the @No parameter are added under the same hasBillNo flag and
            // must stay in step. If the text names @No but the parameter is missing, SQL Server
            // fails the batch.
            commandText = string.Format(commandText, hasBillNo ? " AND (StkOutBillNo = @No)" : string.Empty);
            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@dtF", System.Data.DbType.DateTime, from);
                this.db.AddInParameter(upStd, "@dtT", System.Data.DbType.DateTime, to);
                if (hasBillNo)
                {
                    this.db.AddInParameter(upStd, "@No", System.Data.DbType.String, BillNo);
                }
                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new PrdReceivablesDetail();
                        item.StkOutBillNo = ReaderHelper.GetValue<string>(rd, "StkOutBillNo");
                        item.Currency = ReaderHelper.GetValue<string>(rd, "Currency");
                        item.PaymentCycle = ReaderHelper.GetValue<int>(rd, "PaymentCycle");
                        // For return rows, the query puts the return's RowID into both RecID and
                        // CatID. That CatID is the key GetReturnRec expects.
                        item.RecID= ReaderHelper.GetValue<Guid>(rd, "RecID");
                        item.Amount = ReaderHelper.GetValue<decimal>(rd, "Amount");
                        item.StkOutTime = ReaderHelper.GetValue<DateTime>(rd, "StkOutTime");
                        item.Customer = ReaderHelper.GetValue<string>(rd, "Customer");
                        item.CreateListStatus=ReaderHelper.GetValue<bool>(rd, "CreateListStatus");
                        item.CatID = ReaderHelper.GetValue<Guid>(rd, "CatID");
                        // Stock-out rows come back with status 0, so they start selected. Rows
                        // already placed on a list start unselected.
                        item.IsSelected = !item.CreateListStatus;

                        result.Add(item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the priced lines of one stock-out batch, with Amount = Qty*Price computed in
        /// SQL; for example, Qty 5 at Price 1.2 gives 6.0. The inner join to MD.PrdPrice drops any
        /// product that has no price row, so the sum of these lines can differ from the summary
        /// amount.
        /// </summary>
        public IList<PrdReceivablesStkOutDetail> Get(Guid catID)
        {
            List<PrdReceivablesStkOutDetail> result = new List<PrdReceivablesStkOutDetail>();
            string commandText = @"SELECT     B.CatID,B.PrdCode,B.Qty,D.Price,B.Qty*D.Price Amount FROM 
                      StockOutPlanCatDetail AS B INNER JOIN
					  MD.PrdPrice AS D ON B.PrdCode=D.PrdCode
					  where B.CatID=@CatID";
            try
            {
                using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
                {
                    this.db.AddInParameter(upStd, "@CatID", DbType.Guid, catID);
                    using (IDataReader rd = this.db.ExecuteReader(upStd))
                    {
                        while (rd.Read())
                        {
                            var item = new PrdReceivablesStkOutDetail();
                            item.Qty = ReaderHelper.GetValue<int>(rd, "Qty");
                            item.Price = ReaderHelper.GetValue<decimal>(rd, "Price");
                            item.Amount = ReaderHelper.GetValue<decimal>(rd, "Amount");
                            item.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");
                            item.CatID= ReaderHelper.GetValue<Guid>(rd, "CatID");
                            result.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// The same shape as Get(Guid), read from PrdReturnGoods by RowID and aliased as CatID,
        /// matching the CatID the date-range query gives return rows. These amounts are positive,
        /// while the summary row shows the same return negated.
        /// </summary>
        public IList<PrdReceivablesStkOutDetail> GetReturnRec(Guid catID)
        {
            List<PrdReceivablesStkOutDetail> result = new List<PrdReceivablesStkOutDetail>();
            string commandText = @"SELECT     B.RowID CatID,B.PrdCode,B.Qty,D.Price,B.Qty*D.Price Amount FROM 
                      PrdReturnGoods AS B INNER JOIN
					  MD.PrdPrice AS D ON B.PrdCode=D.PrdCode
					  where B.RowID=@RowID";
            try
            {
                using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
                {
                    this.db.AddInParameter(upStd, "@RowID", DbType.Guid, catID);
                    using (IDataReader rd = this.db.ExecuteReader(upStd))
                    {
                        while (rd.Read())
                        {
                            var item = new PrdReceivablesStkOutDetail();
                            item.Qty = ReaderHelper.GetValue<int>(rd, "Qty");
                            item.Price = ReaderHelper.GetValue<decimal>(rd, "Price");
                            item.Amount = ReaderHelper.GetValue<decimal>(rd, "Amount");
                            item.PrdCode = ReaderHelper.GetValue<string>(rd, "PrdCode");
                            item.CatID = ReaderHelper.GetValue<Guid>(rd, "CatID");
                            result.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Copies the list into dbo.PrdReceivablesDetail on a new connection outside any
        /// transaction. Only the ten mapped columns are written. The source names must match the
        /// column names in the DataTable that ListToDataTable builds, and the connection must come
        /// from a SQL Server database because it is used as a SqlConnection.
        /// </summary>
        public void BatchAdd(IList<PrdReceivablesDetail> list)
        {
            using (SqlConnection conn = this.db.CreateConnection() as SqlConnection)
            {
                // The connection is opened here and closed when the using block disposes it.
                if (conn.State == ConnectionState.Closed) 
                {
                    conn.Open();
                }
                using (SqlBulkCopy bcp = new SqlBulkCopy(conn))
                {
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CatID", "CatID"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RecID", "RecID"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StkOutBillNo", "StkOutBillNo"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Customer", "Customer"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PaymentCycle", "PaymentCycle"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CreditingTime", "CreditingTime"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StkOutTime", "StkOutTime"));
                    bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CreditingListRowID", "CreditingListRowID"));
                    bcp.DestinationTableName = "dbo.PrdReceivablesDetail";
                    DataTable dt = list.ListToDataTable<PrdReceivablesDetail>();
                    try
                    {
                        bcp.WriteToServer(dt);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// 批量插入（事务）
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        public void Add(SqlTransaction trans, IList<PrdReceivablesDetail> list)
        {
            // The connection belongs to the caller's transaction and is not disposed here. Commit
            // and rollback stay with the caller.
            SqlConnection conn = trans.Connection;                                   //从传递进来的事务对象中获取连接
            if (conn.State == ConnectionState.Closed)                                
            {
                conn.Open();
            }
            using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))    //连接获取的事务对象
                                                                                          //由于SqlBulkCopy的构造函数需要SqlTransaction参数，因此会获取相同的事务
                                                                                          //注意!!!!!SqlBulkCopyOptions.Default.如果此参数不传递，即时使用事务对象，也不能够自动提交到事务中
            {
                // These mappings repeat BatchAdd's list and must be changed together with it and
                // with the PrdReceivablesDetail table.
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CatID", "CatID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("RecID", "RecID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StkOutBillNo", "StkOutBillNo"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Customer", "Customer"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PaymentCycle", "PaymentCycle"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Currency", "Currency"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CreditingTime", "CreditingTime"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("StkOutTime", "StkOutTime"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CreditingListRowID", "CreditingListRowID"));
                bcp.DestinationTableName = "dbo.PrdReceivablesDetail";
                DataTable dt = list.ListToDataTable<PrdReceivablesDetail>();
                try
                {
                    bcp.WriteToServer(dt);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 批量插入（事务）
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        public void AddDetail(SqlTransaction trans, IList<PrdReceivablesStkOutDetail> list)
        {
            SqlConnection conn = trans.Connection;                                   //从传递进来的事务对象中获取连接
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SqlBulkCopy bcp = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, trans))    //连接获取的事务对象
                                                                                                 //由于SqlBulkCopy的构造函数需要SqlTransaction参数，因此会获取相同的事务
                                                                                                 //注意!!!!!SqlBulkCopyOptions.Default.如果此参数不传递，即时使用事务对象，也不能够自动提交到事务中
            {
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("CatID", "CatID"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("PrdCode", "PrdCode"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Qty", "Qty"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Price", "Price"));
                bcp.ColumnMappings.Add(new SqlBulkCopyColumnMapping("Amount", "Amount"));
                bcp.DestinationTableName = "dbo.PrdReceivablesStkOutDetail";
                DataTable dt = list.ListToDataTable<PrdReceivablesStkOutDetail>();
                try
                {
                    bcp.WriteToServer(dt);
                }
                catch
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// 批量修改单据明细是否已生成状态
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="lst"></param>
        /// <returns></returns>
        public bool UpdateCreateListStatus(SqlTransaction trans, List<PrdReceivablesDetail> lst)
        {
            // One command is prepared once and run once for each item, with only the @id value
            // changing. It returns true only when the total rows updated equals lst.Count. An
            // empty list returns true without touching the database. Example: with three items,
            // one of them a return whose CatID has no StockOutPlanCat row, two rows update and the
            // result is false. Nothing is rolled back here either way.
            int relatedRows = 0;
            string commandText = @"UPDATE StockOutPlanCat SET CreateListStatus = 1  WHERE CatID = @id;";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                cmd.Transaction = trans;
                //参数化sql语句，防止sql注入  
                this.db.AddInParameter(cmd, "@id", DbType.Guid);

                //在参数集合中通过参数名获取参数  
                SqlParameterCollection paras = cmd.Parameters;
                foreach (var item in lst)
                {
                    paras["@id"].Value = item.CatID;//绑定参数值  
                    relatedRows += cmd.ExecuteNonQuery();
                }

                return lst.Count == relatedRows;
            }
        }

        /// <summary>
        /// Reads back every row saved under one crediting list ID, as written by Add or BatchAdd.
        /// </summary>
        public IList<PrdReceivablesDetail> GetReceivablesDetail(Guid creditingRowID)
        {
            List<PrdReceivablesDetail> result = new List<PrdReceivablesDetail>();
            string commandText = @"select * from PrdReceivablesDetail where CreditingListRowID=@ID";
            using (DbCommand upStd = this.db.GetSqlStringCommand(commandText))
            {
                this.db.AddInParameter(upStd, "@ID", DbType.Guid, creditingRowID);
                using (IDataReader rd = this.db.ExecuteReader(upStd))
                {
                    while (rd.Read())
                    {
                        var item = new PrdReceivablesDetail();
                        item.StkOutBillNo = ReaderHelper.GetValue<string>(rd, "StkOutBillNo");
                        item.Currency = ReaderHelper.GetValue<string>(rd, "Currency");
                        item.PaymentCycle = ReaderHelper.GetValue<int>(rd, "PaymentCycle");
                        item.RecID = ReaderHelper.GetValue<Guid>(rd, "RecID");
                        item.CatID = ReaderHelper.GetValue<Guid>(rd, "CatID");
                        item.Amount = ReaderHelper.GetValue<decimal>(rd, "Amount");
                        item.StkOutTime = ReaderHelper.GetValue<DateTime>(rd, "StkOutTime");
                        item.Customer = ReaderHelper.GetValue<string>(rd, "Customer");
                        // CreditingTime is turned into text with DateTime.ToString, so its format
                        // follows the current thread culture.
                        item.CreditingTimeStr= ReaderHelper.GetValue<DateTime>(rd, "CreditingTime").ToString();
                        item.CreditingListRowID = ReaderHelper.GetValue<Guid>(rd, "CreditingListRowID");

                        result.Add(item);
                    }
                }
            }
            return result;
        }
    }
}
