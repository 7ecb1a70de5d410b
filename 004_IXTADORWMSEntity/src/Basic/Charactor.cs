using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 角色基本信息
    /// </summary>
    public class Charactor
    {
        /// <summary>
        /// 行号
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string CharactorNo { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string CharactorName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 类型 1：管理部：0：生产部
        /// </summary>
        public string UserType { get; set; }
    }
}
