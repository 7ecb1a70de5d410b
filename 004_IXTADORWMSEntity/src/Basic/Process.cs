using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 工序信息
    /// </summary>
    public class Process
    {
        /// <summary>
        /// 工序ID
        /// </summary>
        public Guid ProcessID { get; set; }

        /// <summary>
        /// 工序代码
        /// </summary>
        public string ProcessCode { get; set; }

        /// <summary>
        /// 工序名称
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// 工序描述
        /// </summary>
        public string ProcessDesc { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public bool RecStatus { get; set; }
    }
}
