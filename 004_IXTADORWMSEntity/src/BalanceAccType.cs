namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 天平精度
    /// </summary>
    public enum BalanceAccType : int
    {
        /// <summary>
        /// Precision picks how many decimals a reading keeps.
        /// </summary>
        Thousandth = 0,//千分位
    	TenThousandth = 1,//万分位
    }
}
