/*
 * Reads print records from MagazinePrintRec for one production order; neither method writes. Get
 * joins each record to its UT_PrdTask row to add planning fields such as the plan dates, work
 * centre and stock. Gets also joins the printing user from T_User and orders the result by LotNo.
 * Both return an empty list when the order has no matching records.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data.Common;



namespace IXTADOR.WMS.Data.BaseInfo
{
    public class MagazinePrintRecDAL : BaseDAL
    {
        /// <summary>
        /// The inner join means a record whose OrderNo has no UT_PrdTask row is not returned. Each
        /// record yields its own model, so an order with several print records repeats the task's
        /// plan fields on every item.
        /// </summary>
        public IList<MagazinePrintRec> Get(string vOrderNo)
        {
            IList<MagazinePrintRec> lstRst = new List<MagazinePrintRec>();
            var strSql = @"select A.OrderNo,A.RecNo,B.OrderFormNo,A.Qty,B.PlanStartDate,B.PlanEndDate,B.WorkCenter,B.Stock from MagazinePrintRec as A 
                inner join UT_PrdTask as B on a.OrderNo=b.OrderNo where A.OrderNo=@OrderNo";
            try
            {
                
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    // The order number is bound as a parameter rather than placed in the SQL text.
                    db.AddInParameter(cmd, "@OrderNo", System.Data.DbType.String, vOrderNo);

                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            MagazinePrintRec model = new MagazinePrintRec();
                            model.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            model.RecNo = ReaderHelper.GetValue<string>(reader, "RecNo");
                            model.OrderFormNo = ReaderHelper.GetValue<string>(reader, "OrderFormNo");
                            model.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                           
                            model.PlanStartDate = ReaderHelper.GetValue<DateTime>(reader, "PlanStartDate");
                            model.PlanEndDate = ReaderHelper.GetValue<DateTime>(reader, "PlanEndDate");
                            model.WorkCenter = ReaderHelper.GetValue<string>(reader, "WorkCenter");
                            model.Stock = ReaderHelper.GetValue<string>(reader, "Stock");
                            lstRst.Add(model);
                        }
                    }
                }
            }
            catch 
            {
                // Rethrows unchanged, so database errors reach the caller with their original
                // stack trace.
                throw;
            }

            return lstRst;
        }

        /// <summary>
        /// Lists an order's print history with lot number, quantity, printing user and time, sorted
        /// by LotNo. Records whose PrintUserID has no T_User row, or whose order has no UT_PrdTask
        /// row, are left out by the inner joins.
        /// </summary>
        public IList<MagazinePrintRec> Gets(string vOrderNo)
        {
            IList<MagazinePrintRec> lstRst = new List<MagazinePrintRec>();
            var strSql = @"select A.OrderNo,A.RecNo,A.Qty,A.PrintUserID,A.LotNo,A.CreateTime,C.UserName from MagazinePrintRec as A 
                inner join UT_PrdTask as B on a.OrderNo=b.OrderNo inner join T_User as C on C.UserID=A.PrintUserID where A.OrderNo=@OrderNo";
            // The ORDER BY is appended after the WHERE clause so that it ends the statement.
            strSql += " order by A.LotNo";

            try
            {

                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(cmd, "@OrderNo", System.Data.DbType.String, vOrderNo);

                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            MagazinePrintRec model = new MagazinePrintRec();
                            model.OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo");
                            model.RecNo = ReaderHelper.GetValue<string>(reader, "RecNo");
                            model.LotNo = ReaderHelper.GetValue<string>(reader, "LotNo");
                            model.Qty = ReaderHelper.GetValue<decimal>(reader, "Qty");
                            model.PrintUserID = ReaderHelper.GetValue<string>(reader, "PrintUserID");
                            // UserName comes from the T_User join, matched on PrintUserID.
                            model.UserName =  ReaderHelper.GetValue<string>(reader, "UserName");
                            model.CreateTime = ReaderHelper.GetValue<DateTime>(reader, "CreateTime");

                            lstRst.Add(model);
                            
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return lstRst;
        }


    }

}
