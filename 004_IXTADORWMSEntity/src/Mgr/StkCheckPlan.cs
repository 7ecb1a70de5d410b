/*
 * Holds a stock-check plan header (RecID, BillNo, StockCode, StartTime to EndTime) and its box
 * lines, each linked back by RecID and to a stock-in row by StkInRowID. Each line derives a Y/N
 * flag and a result label from IsChecked and OutOfPlan.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    public class StkCheckPlan
    {
        public Guid RecID { get; set; }
        public string BillNo { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }
        public string StockCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public IList<StkCheckPlanDetail> DetailList { get; set; }
    }

    public class StkCheckPlanDetail
    {
        public Guid RowID { get; set; }
        public Guid RecID { get; set; }
        public Guid StkInRowID { get; set; }
        public string BoxNo { get; set; }
        public string CurrentStockPos { get; set; }
        public bool IsChecked { get; set; }
        public string IsCheckedStr
        {
            get {
                if (!IsChecked)
                    return "N";
                else
                    return "Y";
            }
        }
        public DateTime CheckTime { get; set; }
        public bool OutOfPlan { get; set; }
        public string CheckUserID { get; set; }
        public string CheckResultStr
        {
            get
            {
                // An unchecked line reads as not scanned/short whatever OutOfPlan holds; a checked
                // line reads normal when in plan and surplus when OutOfPlan is true.
                if (!this.IsChecked)
                {
                    return "未扫描/亏";
                }
                else
                {
                    if (!OutOfPlan)
                        return "正常";
                    else
                        return "盈";
                }
            }
        }
    }
}
