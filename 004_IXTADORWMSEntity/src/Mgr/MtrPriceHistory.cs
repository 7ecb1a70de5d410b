using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// One historical price row of a material. PID points to the MtrPrice row and MtrID to the
    /// Material. MtrName, SName and Currency are stored on the row rather than looked up.
    /// </summary>
    public class MtrPriceHistory
    {
        /// <summary>
        /// 材料单价历史表主键
        /// </summary>
        public Guid VersionID { get; set; }
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid PID { get; set; }
        /// <summary>
        /// 材料单价表主键
        /// </summary>
        public Guid MtrID { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string MtrName { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 变更原因
        /// </summary>
        public string MtReason { get; set; }
    }
}
