/*
 * Reads material label print records, purchase orders and product master rows, and bulk-inserts
 * new label records into dbo.MtrLablePrint. Get joins each label through its purchase-order detail
 * to the order, the material and the supplier, so one call returns the bill number, material and
 * supplier name beside the label's own fields. Geto stores its result in an instance field before
 * returning it. BatchAdd opens its own SqlConnection and copies a DataTable built from the list
 * with SqlBulkCopy. The filtered readers splice an optional clause into {0} and bind its value as
 * a parameter.
 */
namespace IXTADOR.WMS.Data.Mgr
{
    using System;
    using System.Data;

    public class MtrLablePrintMgrDAL : BaseDAL
    {
        /// <summary>
        /// Returns labels whose ModifyTime lies in the inclusive range from..to, newest first,
        /// optionally limited to one purchase-order bill number. Because every join is INNER, a
        /// label whose detail, order, material or supplier row is missing is left out of the
        /// result.
        /// </summary>
        public System.Collections.Generic.IList<Entity.Mgr.MtrLablePrint> Get(DateTime from, DateTime to, string billNo)
        {
            System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.MtrLablePrint> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.MtrLablePrint>();

            string sql = @"SELECT    A.SNID,A.SN,A.PODetailID,A.PrdCode,A.Qty,A.BatchNo,A.ColorCode,A.IncomDate,A.UserID, A.ModifyTime,B.DetailID,C.BillNo,D.MtrName,D.MtrCode,D.MtrSpec,E.SName
FROM        dbo.MtrLablePrint AS A inner join BL.PurchaseOrderDetail AS B ON B.DetailID=A.PODetailID
INNER JOIN BL.PurchaseOrder AS C ON C.POID=B.POID inner join MD.Material AS D ON D.MtrID=B.MtrID INNER JOIN MD.Supplier AS E ON D.SID=E.SID
WHERE     (A.ModifyTime BETWEEN @start AND @end){0}
ORDER BY A.ModifyTime DESC";

            bool bBillNo = !string.IsNullOrEmpty(billNo);

            // Example: billNo "PO-7" appends AND (C.BillNo = @billNo) to the date range. A null or
            // empty billNo returns all labels in the range.
            sql = string.Format(sql, bBillNo ? " AND (C.BillNo = @billNo)" : string.Empty);

            using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
            {

                this.db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
                this.db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
                if (bBillNo) { this.db.AddInParameter(dbCommand, "@billNo", DbType.String, billNo); }


                using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.MtrLablePrint obj = new IXTADOR.WMS.Entity.Mgr.MtrLablePrint();

                        obj.SN = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SN");
                        obj.BillNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "BillNo");
                        // PODetailID is read from the label row itself, which the first join ties
                        // to the purchase-order detail's DetailID.
                        obj.PODetailID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "PODetailID");
                        obj.MtrName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrName");
                        obj.MtrCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrCode");
                        obj.ColorCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ColorCode");
                        obj.SName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SName");
                        obj.MtrSpec = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        obj.PrdCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.Qty = IXTADOR.WMS.Data.ReaderHelper.GetValue<decimal>(reader, "Qty");
                        obj.IncomDate = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "IncomDate");
                        obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");

                        obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");

                        list.Add(obj);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Holds the list from the most recent Geto call. Each call assigns a new list rather than
        /// clearing the old one, so a list returned earlier keeps its contents.
        /// </summary>
        private System.Collections.Generic.IList<Entity.Mgr.PurchaseOrder> list;
        public System.Collections.Generic.IList<Entity.Mgr.PurchaseOrder> Geto(string MtrCode)
        {
            list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.PurchaseOrder>();

            string sql = @"SELECT POID, BillNo,PurchaseDate,UserID,ModifyTime,PaymentCycle,Currency
FROM         BL.PurchaseOrder 
WHERE  1 = 1 {0}
ORDER BY ModifyTime desc";

            // The filter is skipped when MtrCode is null, empty, or contains the literal text in
            // this condition. Any such value returns every purchase order, newest ModifyTime
            // first.
            bool bmtrCode = !string.IsNullOrEmpty(MtrCode) && !MtrCode.Contains("所有");
            sql = string.Format(sql, bmtrCode ? " and  C.MtrCode=@MtrCode" : string.Empty);

            using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
            {
                // The parameter is bound only when the clause was added, keeping the command's
                // parameters in step with its text.
                if (bmtrCode) { this.db.AddInParameter(dbCommand, "@MtrCode", DbType.AnsiString, MtrCode); }

                using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.PurchaseOrder obj = new IXTADOR.WMS.Entity.Mgr.PurchaseOrder();

                        obj.POID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "POID");
                        obj.BillNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "BillNo");
                        obj.PurchaseDate = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "PurchaseDate");
                        obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.PaymentCycle = IXTADOR.WMS.Data.ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        obj.Currency = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "Currency");


                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 调用SqlBulkCopy批量插入大批量数据
        /// </summary>
        public void BatchAdd(System.Collections.Generic.IList<Entity.Mgr.MtrLablePrint> list)
        {
            // A separate SqlConnection is opened because SqlBulkCopy works on one directly. The
            // using block closes and disposes it after the copy or on an exception.
            using (System.Data.SqlClient.SqlConnection conn = db.CreateConnection() as System.Data.SqlClient.SqlConnection)
            {
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                
                using (System.Data.SqlClient.SqlBulkCopy sbCopy = new System.Data.SqlClient.SqlBulkCopy(conn))
                {


                    // Only these ten mapped columns are copied into dbo.MtrLablePrint, and each
                    // source name must be a column of the DataTable built below. ModifyTime is
                    // mapped too, so its value here comes from the entities in the list rather
                    // than from a server GETDATE().
                    sbCopy.ColumnMappings.Add("SNID", "SNID");
                    sbCopy.ColumnMappings.Add("SN", "SN");
                    sbCopy.ColumnMappings.Add("PrdCode", "PrdCode");
                    sbCopy.ColumnMappings.Add("Qty", "Qty");
                    sbCopy.ColumnMappings.Add("PODetailID", "PODetailID");
                    sbCopy.ColumnMappings.Add("BatchNo", "BatchNo");
                    sbCopy.ColumnMappings.Add("ColorCode", "ColorCode");
                    sbCopy.ColumnMappings.Add("InComDate", "InComDate");
                    sbCopy.ColumnMappings.Add("UserID", "UserID");
                    sbCopy.ColumnMappings.Add("ModifyTime", "ModifyTime");


                    sbCopy.DestinationTableName = "dbo.MtrLablePrint";
                    // The whole list becomes one in-memory DataTable before the copy starts, so
                    // memory use grows with the number of entities passed in.
                    DataTable dt = IXTADOR.WMS.Common._Collection.ListToDataTable(list);
                    try
                    {
                        // Errors reach the caller unchanged. Nothing is returned, so a normal
                        // return is the only sign of success.
                        sbCopy.WriteToServer(dt);
                    }
                    catch
                    {
                        throw;

                    }
                }
            }
        }


        /// <summary>
        /// Runs the same query and mapping as FSMaterialPrintMgrDAL.GetP: an optional exact Color
        /// filter, newest ModifyTime first. Only PrdCode, ModelName, SName, PrdName and Color are
        /// filled in, and the other properties keep their defaults.
        /// </summary>
        public System.Collections.Generic.IList<Entity.Mgr.PrdStdInfo> GetP(string color)
        {
            System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.PrdStdInfo> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.PrdStdInfo>();

            string sql = @"SELECT PrdCode,ModelName,PrdName,SName,Pallet,Profile,Gate,Color,ModelingPrice,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,UserID,ModifyTime,
            IsAudit,AuditTime,AuditUserID
            FROM PrdStdInfo
WHERE     (1=1){0}
ORDER BY ModifyTime DESC";

            bool bcolor = !string.IsNullOrEmpty(color);
            sql = string.Format(sql, bcolor ? " and Color=@Color" : string.Empty);

            using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
            {
                if (bcolor)
                    this.db.AddInParameter(dbCommand, "@Color", DbType.AnsiString, color);

                using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        IXTADOR.WMS.Entity.Mgr.PrdStdInfo obj = new IXTADOR.WMS.Entity.Mgr.PrdStdInfo();

                        obj.PrdCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdCode");
                        obj.ModelName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ModelName");
                        obj.SName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SName");
                        obj.PrdName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdName");
                        obj.Color = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "Color");

                        list.Add(obj);
                    }
                }
            }

            return list;
        }
    }
}
