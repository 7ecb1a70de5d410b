namespace IXTADOR.WMS.Entity
{
    public class UserRole
    {
        /// <summary>
        /// One row per user and resource pair. ID is the row's own key.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 角色ID
        /// </summary>
        public int ResourceID { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 角色编号，冗余属性，不对应于数据库
        /// </summary>
        public string ResourceNo { get; set; }


        public string CharactorNo { get; set; }
    }
}
