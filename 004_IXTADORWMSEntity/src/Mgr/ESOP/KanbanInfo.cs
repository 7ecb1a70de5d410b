using System;

namespace IXTADOR.WMS.Entity.Mgr.ESOP
{
    /// <summary>
    /// 制程看板
    /// </summary>
    public class KanbanInfo
    {
        /// <summary>
        /// 看板主键
        /// </summary>
        public Guid KBID { get; set; }
        /// <summary>
        /// 看板IP地址
        /// </summary>
        public string IPAddr { get; set; }
        /// <summary>
        /// 看板名称
        /// </summary>
        public string KBName { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录创建时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 记录状态
        /// </summary>
        public bool RecStatus { get; set; }
        /// <summary>
        /// Record status shown as "Y" or "N" for grids.
        /// </summary>
        public string RecStatusStr
        {
            get
            {
                if (!this.RecStatus)
                    return "N";
                else
                    return "Y";
            }
        }
        /// <summary>
        /// UI selection flag; no other field of the record depends on it.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
