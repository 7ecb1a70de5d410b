namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 菜单资源
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// Menu tree node. ParentID holds the ID of another Resource.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 父菜单ID
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// 菜单资源名称
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// 菜单资源编号
        /// </summary>
        public string ResourceNo { get; set; }
    }
}
