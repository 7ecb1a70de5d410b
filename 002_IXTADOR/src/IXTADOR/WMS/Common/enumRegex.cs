namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 正则表达式初级操作
    /// </summary>
    public enum enumRegex
    {
        /// <summary>
        /// IP
        /// </summary>
        IP,
        /// <summary>
        /// 数字
        /// </summary>
        Number,
        /// <summary>
        /// 字符
        /// </summary>
        Character,
        /// <summary>
        /// 数字+字符
        /// </summary>
        Num_Char,
        /// <summary>
        /// 汉字
        /// </summary>
        ChinaChar
    }

}
