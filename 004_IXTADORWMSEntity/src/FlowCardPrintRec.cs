/*
 * Three print-record shapes. FlowCardPrintRec is one printed flow card with its order fields.
 * FlowCardPrintCountRec totals prints per order and can carry its detail rows.
 * FlowCardPrintCountByHrRec totals prints by print user and business date and adds a formatted
 * date label. Grouping and summing are not done in these classes.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 打印记录汇总 该实体不对应于数据库
    /// </summary>
    public class FlowCardPrintCountRec
    {
        public Guid OrderID { get; set; }
        public String OrderType { get; set; }
        public String OrderNo { get; set; }
        public String ProductType { get; set; }
        public Int32 RecCount { get; set; }
        /// <summary>
        /// Spelled TatolQty, while FlowCardPrintCountByHrRec uses TotalQty, so any mapping by name
        /// must match each spelling.
        /// </summary>
        public Decimal TatolQty { get; set; }

        
        /// <summary>
        /// A public field rather than a property, so code that reflects over properties alone will
        /// not see it; it starts null until assigned.
        /// </summary>
        public IList<FlowCardPrintRec> DetailList;
    }

    public class FlowCardPrintCountByHrRec
    {
        public String BizDateStr
        {
            // Formats as a zero-padded year, month and day with the Chinese 年/月/日 markers; time of
            // day is dropped.
            get { return BizDate.ToString("yyyy年MM月dd日"); }
        }
        public String PrintUserID { get; set; }
        public String OrderNo { get; set; }
        public String ProductType { get; set; }
        public Int32 RecCount { get; set; }
        public Decimal TotalQty { get; set; }
        public DateTime BizDate { get; set; }
    }

    /// <summary>
    /// 打印记录
    /// </summary>
    public class FlowCardPrintRec
    {
        public Boolean IsSelected { get; set; }

        public Guid RecID { get; set; }
        
        /// <summary>
        /// 工单
        /// </summary>
        public Guid OrderID { get; set; }

        /// <summary>
        /// 流水卡编号
        /// </summary>
        public String FlowCardNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Qty { get; set; }

        /// <summary>
        /// 操作此次打印的操作员ID
        /// </summary>
        public String PrintUserID { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime PrintTime { get; set; }

        /// <summary>
        /// 业务发生时间
        /// </summary>
        public DateTime BizDate { get; set; }
        
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }


        /// <summary>
        /// 排单建单时的冗余标记，加载工单对象时不使用
        /// </summary>
        public String ProductType { get; set; }

        /// <summary>
        /// This and the fields below repeat order data on the print record next to OrderID, so they
        /// must be filled separately from it.
        /// </summary>
        public String OrderNo { get; set; }

        public String Chip { get; set; }

        public String Holder { get; set; }

        public String GuJingJiao { get; set; }

        public String JingXian { get; set; }

        public Decimal InputCount { get; set; }

        public String GuJingDrawing { get; set; }

        public String HanXianDrawing { get; set; }

        public String OrderType { get; set; }
    }
}
