using System;

namespace IXTADOR.WMS.Entity.Mgr.ESOP
{
    /// <summary>
    /// 制程表单及SOP
    /// </summary>
    public class DocInfo
    {
        /// <summary>
        /// 文档主键
        /// </summary>
        public Guid DocID { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 文档名称
        /// </summary>
        public string DocName { get; set; }
        /// <summary>
        /// 文件名(含后缀,前台下载时使用)
        /// </summary>
        public string FileName { get; set; }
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
    }
}
