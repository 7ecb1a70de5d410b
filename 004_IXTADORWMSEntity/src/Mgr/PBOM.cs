using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 产品BOM表
    /// </summary>
    public class PBOM
    {
        /// <summary>
        /// 产品BOM表主键
        /// </summary>
        public Guid BID { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 模具名称
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string SName { get; set; }
        /// <summary>
        /// 产品名
        /// </summary>
        public string PrdName { get; set; }
        /// <summary>
        /// 材料代码
        /// </summary>
        public string MtrCode { get; set; }
        /// <summary>
        /// 产品BOM表明细
        /// </summary>
        public IList<PBOMDetail> DetailList { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersonNo { get; set; }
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
        /// 审核状态转换
        /// </summary>
        public string AuditStatus { get { if (this.IsAudit) return "Y"; else return "N"; } }
        /// <summary>
        /// LossRate and LossWeight sit on the header as well as on each PBOMDetail; the two are
        /// separate fields and are never synced here.
        /// </summary>
        public decimal LossRate { get; set; }
        public decimal LossWeight { get; set; }
        /// <summary>
        /// IsAble is separate from IsAudit: a BOM can be audited and still switched off, and the
        /// reverse.
        /// </summary>
        public bool IsAble { get; set; }
        /// <summary>
        /// Shown as "Y" or "N" for grids, in the same style as AuditStatus.
        /// </summary>
        public string IsAbleStatus
        {
            get { if (this.IsAble) return "Y"; else return "N"; }
        }
        /// <summary>
        /// 反审核人代码
        /// </summary>
        public string UnAuditUserID { get; set; }
        /// <summary>
        /// 反审核时间
        /// </summary>
        public DateTime UnAuditTime { get; set; }
        /// <summary>
        /// 水口料重量
        /// </summary>
        public decimal WaterGateWeight { get; set; }
        /// <summary>
        /// Header colour; detail rows keep their own value in MtrColor.
        /// </summary>
        public string Color { get; set; }
    }
}
