/*
 * Builds a status list for each machine in one process: every machine in M2.EquipmentMgrRec with
 * the given ProcessID, paired with its most recently planned order from OrderScheduleRec and
 * UT_PrdTask. The optional equipment and order filters add both SQL text and a parameter, each
 * under its own test, so the text and the parameters must stay in step. Each result row becomes an
 * OrderScheduleRec with its plan and start times converted to strings.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class OnDAL : BaseDAL
    {
        public IList<OrderScheduleRec> Get(DateTime startTime, DateTime endTime,string OrderNo,string EqNo,Guid ProcessID)
        {
            IList<OrderScheduleRec> list = new List<OrderScheduleRec>();
            // EqNoInfo lists the process's equipment. B keeps, for each EqNo, only the schedule
            // rows whose PlanTime equals that machine's latest PlanTime; if two rows tie at the
            // maximum, both stay. The LEFT JOIN keeps machines that have no schedule. The
            // parenthesised WHERE passes rows that never started (StartEqTime null, which includes
            // unmatched machines) or that started within the inclusive range, so any AND filters
            // appended later apply to the whole condition.
            string sql = @"with EqNoInfo as (
select A.EqNo from M2.EquipmentMgrRec as A where ProcessID=@ProcessID),
B as (select A.EqNo,B.OrderNo,B.ProductName,B.ProductType,A.PlanUserName,A.PlanTime,A.StartEqUserName,A.StartEqTime from OrderScheduleRec as A 
inner join UT_PrdTask as B on A.OrderID=B.OrderID where 
PlanTime=(select max(PlanTime) from OrderScheduleRec where EqNo=A.EqNo group by EqNo))
select A_1.EqNo,B_1.OrderNo,B_1.ProductName,B_1.ProductType,B_1.PlanUserName,B_1.PlanTime,B_1.StartEqUserName,B_1.StartEqTime from EqNoInfo as A_1 
LEFT OUTER JOIN B as B_1 on A_1.EqNo=B_1.EqNo where (B_1.StartEqTime is null or B_1.StartEqTime between @startTime and @endTime)";

            if(!string.IsNullOrEmpty(EqNo))
            {
                sql += " and A_1.EqNo=@EqNo";
            }
            // B_1.OrderNo is null for machines with no schedule, so an order filter removes those
            // machines, while the equipment filter does not.
            if(!string.IsNullOrEmpty(OrderNo))
            {
                sql += " and B_1.OrderNo=@OrderNo";
            }
            // The ordering is appended last so that it comes after any filter clauses.
            sql += " order by A_1.EqNo asc";

            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@startTime", DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", DbType.DateTime, endTime);
                    // The time and process parameters are always bound; the optional ones are
                    // bound only when their text was added. For example, EqNo "E1" with an empty
                    // OrderNo adds only the equipment clause and @EqNo.
                    db.AddInParameter(cmd, "@ProcessID", DbType.Guid, ProcessID);
                    if (!string.IsNullOrEmpty(OrderNo))
                    {
                        db.AddInParameter(cmd, "@OrderNo", DbType.String, OrderNo);
                    }
                    if (!string.IsNullOrEmpty(EqNo))
                    {
                        db.AddInParameter(cmd, "@EqNo", DbType.String, EqNo);
                    }
                    using (IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {
                            OrderScheduleRec model = new OrderScheduleRec();
                            model.EqNo = ReaderHelper.GetValue<string>(read, "EqNo");
                            model.OrderNo = ReaderHelper.GetValue<string>(read, "OrderNo");
                            model.ProductName = ReaderHelper.GetValue<string>(read, "ProductName");
                            model.ProductType = ReaderHelper.GetValue<string>(read, "ProductType");
                            model.PlanUserName = ReaderHelper.GetValue<string>(read, "PlanUserName");
                            // A PlanTime equal to DateTime.MinValue, compared by its ToString
                            // text, is shown as an empty string. Any other value uses the current
                            // culture's default date format.
                            model.PlanTimeString = ReaderHelper.GetValue<DateTime>(read, "PlanTime").ToString() == DateTime.MinValue.ToString() ? "" : ReaderHelper.GetValue<DateTime>(read, "PlanTime").ToString();
                            model.StartEqUserName = ReaderHelper.GetValue<string>(read, "StartEqUserName");
                            // StartEqTime follows the same rule, so a machine that has never
                            // started shows an empty start time.
                            model.StartEqTimeString = ReaderHelper.GetValue<DateTime>(read, "StartEqTime").ToString() == DateTime.MinValue.ToString() ? "" : ReaderHelper.GetValue<DateTime>(read, "StartEqTime").ToString();

                            list.Add(model);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }
    }
}
