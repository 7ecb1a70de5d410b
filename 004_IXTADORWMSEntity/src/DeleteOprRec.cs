namespace IXTADOR.WMS.Entity
{
    /// <summary> 
    /// 删除操作记录
    /// </summary>
    public class DeleteOprRec
    {
        /// <summary>
        /// 方法
        /// </summary>
        public string Method { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OprUserId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public string OprTime { get; set; }
    }
}
