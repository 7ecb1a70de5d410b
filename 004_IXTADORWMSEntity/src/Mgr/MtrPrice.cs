using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 包材价格表
    /// </summary>
    public class MtrPrice
    {
        /// <summary>
        /// 包材价格表主键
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
        /// 材料代码
        /// </summary>
        public string MtrCode { get; set; }
        /// <summary>
        /// 材料类型
        /// </summary>
        public string MaterialType { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 变更原因
        /// </summary>
        public string MtReason { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime AuditTime { get; set; }
        /// <summary>
        /// 审核用户代码
        /// </summary>
        public string AuditUserID { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsAudit { get; set; }
        /// <summary>
        /// 反审核人代码
        /// </summary>
        public string UnAuditUserID { get; set; }
        /// <summary>
        /// 反审核时间
        /// </summary>
        public DateTime UnAuditTime { get; set; }
        /// <summary>
        /// 审核状态转换
        /// </summary>
        public string AuditStatus { get { if (this.IsAudit) return "Y"; else return "N"; } }
        /// <summary>
        /// 历史单价表明细
        /// </summary>
        public IList<MtrPriceHistory> HistoryList { get; set; }
        /// <summary>
        /// MtrSpec and Color are shown together with the material; they are not part of the price
        /// history.
        /// </summary>
        public string MtrSpec { get; set; }
        public string Color { get; set; }
    }
}
