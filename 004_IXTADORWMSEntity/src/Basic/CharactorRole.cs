namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 角色权限表
    /// </summary>
    public class CharactorRole
    {
        /// <summary>
        /// 表ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 资源ID
        /// </summary>
        public int ResourceID { get; set; }
        /// <summary>
        /// 角色编号
        /// </summary>
        public string CharactorNo { get; set; }
        /// <summary>
        /// 资源编号
        /// </summary>
        public string ResourceNo { get; set; }
    }
}
