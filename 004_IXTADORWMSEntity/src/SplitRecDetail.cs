using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 分割记录 
    /// </summary>
    public class SplitRecDetail
    {
        /// <summary>
        /// SID, RowID and RecID are three separate Guids. RecID matches the RecID of the parent
        /// SplitRec.
        /// </summary>
        public Guid SID { get; set; }
        /// <summary>
        /// 分割详单ID
        /// </summary>
        public Guid RowID { get; set; }


        public Guid RecID { get; set; }

        /// <summary>
        /// 操作流水卡编号
        /// </summary>
        public String FlowCardNo { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public Guid OrderID { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public String ProductType { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public String OrderNo { get; set; }

        /// <summary>
        /// 同WMS_Order
        /// </summary>
        public String Chip { get; set; }

        /// <summary>
        /// Holder, GuJingJiao and JingXian are copied order fields, like Chip.
        /// </summary>
        public String Holder { get; set; }

        public String GuJingJiao { get; set; }

        public String JingXian { get; set; }

        /// <summary>
        /// Qty is decimal. BizDate stays DateTime.MinValue until set.
        /// </summary>
        public Decimal Qty { get; set; }

        public DateTime BizDate { get; set; }

        public String OrderType { get; set; }

        /// <summary>
        /// 磁盒ID
        /// </summary>
        public String MagazineID { get; set; }
    }
}
