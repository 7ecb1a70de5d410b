namespace IXTADOR.WMS.Entity.About
{
    /// <summary>
    /// 授权类型
    /// </summary>
    public enum LicenceType : int
    {
        /// <summary>
        /// 试用
        /// </summary>
        Trial = 586,
        /// <summary>
        /// 正式版
        /// </summary>
        RTM = 986
    }
}
