/*
 * One sales-order line with its customer, plant, product, quantities and salesperson, plus two
 * flags that each show as a display label. OrderQty, DeliveredQty, ResidualQty, InputQty and
 * BeforeQty are stored separately, and no property computes one from the others.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class SoDetail
    {
        public Guid RowID { get; set; }

        public string SOItem { get; set; }

        public string SalesOrder { get; set; }

        public string ItemNo { get; set; }

        public string CustomerID { get; set; }

        public string CustomerName { get; set; }

        public string Werks { get; set; }

        public string ProductType { get; set; }

        public string ProductName { get; set; }

        public decimal OrderQty { get; set; }

        public decimal DeliveredQty { get; set; }

        public decimal ResidualQty { get; set; }

        public string Unit { get; set; }

        public string PlanDate { get; set; }

        public string SalesmanID { get; set; }

        public string Salesman { get; set; }

        public DateTime CreateTime { get; set; }

        public string CstCode { get; set; }

        public decimal InputQty { get; set; }

        public bool ManualStatus { get; set; }

        public string ManualStatusString
        {
            get
            {
                // ManualStatus false, the default for a new object, reads 自动同步; true reads 手动添加.
                if (!ManualStatus)
                    return "自动同步";
                else
                    return "手动添加";
            }
        }

        public decimal BeforeQty { get; set; }

        public bool ReviewedStatus { get; set; }

        public string ReviewedStatusString
        {
            get
            {
                // ReviewedStatus false, the default, reads 未审核; true reads 已审核.
                if (!ReviewedStatus)
                    return "未审核";
                else
                    return "已审核";
            }
        }
    }
}
