/*
 * SplitRec groups SplitRecDetail rows under one order and lot, with operator, device, total
 * quantity and status. SplitCountByHr and SplitCountByEqNO are summary rows that do not map to
 * tables, each carrying a count and a total per hour or per device. Each summary keeps its date in
 * a private field behind BizDate so that BizDateStr can format it.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    public class SplitRec
    {
        public Guid RecID { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public Guid OrderID { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public String LotNO { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public String OpUserID { get; set; }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        public String UserName { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public String EqNO { get; set; }

        /// <summary>
        /// 总数量
        /// </summary>
        public Decimal TotalQty { get; set; }


        public DateTime BizDate { get; set; }

        public DateTime ModifyTime { get; set; }

        public String ModifyUserID { get; set; }

        public Boolean RecStatus { get; set; }

        public String OrderNo { get; set; }

        public String ProductType { get; set; }

        /// <summary>
        /// A concrete List&lt;T&gt; here, where the other records expose IList&lt;T&gt;.
        /// </summary>
        public List<SplitRecDetail> DetailList { get; set; }

        public Boolean IsSelected { get; set; }
        public Int32 PrdIdx { get; set; }
    }

    /// <summary>
    /// 按小时统计的记录，此实体不对应于数据库表
    /// </summary>
    public class SplitCountByHr
    {
        /// <summary>
        /// Backing field read by both BizDate and BizDateStr; it stays DateTime.MinValue until
        /// BizDate is set.
        /// </summary>
        private DateTime m_BizDate;

        public String BizDateStr
        {
            // A 24-hour time down to the minute; seconds are dropped, so entries within one minute
            // share a label.
            get { return this.m_BizDate.ToString("yyyy-MM-dd HH:mm"); }
        }
        public String OpUserID { get; set; }
        public String UserName { get; set; }
        public String OrderNo { get; set; }
        public String ProductType { get; set; }
        /// <summary>
        /// Spelled TatolQty here and in SplitCountByEqNO, while SplitRec uses TotalQty, so mapping
        /// by name must match each spelling.
        /// </summary>
        public Decimal TatolQty { get; set; }
        public Int32 RecCount { get; set; }

        /// <summary>
        /// Behaves like an auto-property, but exposes the same field that BizDateStr formats.
        /// </summary>
        public DateTime BizDate
        {
            get { return this.m_BizDate; }
            set { this.m_BizDate = value; }
        }
    }

    /// <summary>
    /// 按设备编号统计的记录，此实体不对应于数据库表
    /// </summary>
    public class SplitCountByEqNO
    {
        private DateTime m_BizDate;

        public String BizDateStr
        {
            // Date only, with the Chinese 年/月/日 markers; time of day is dropped, unlike the hourly
            // summary above.
            get { return this.m_BizDate.ToString("yyyy年MM月dd日"); }
        }
        public String EqNO { get; set; }
        public String OrderNo { get; set; }
        public String ProductType { get; set; }
        public Decimal TatolQty { get; set; }
        public Int32 RecCount { get; set; }

        public DateTime BizDate
        {
            get { return this.m_BizDate; }
            set { this.m_BizDate = value; }
        }
    }
}
