namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 天平类型
    /// </summary>
    public enum BalanceType : int
    {
        /// <summary>
        /// Values are stored as integers, so existing numbers must not change.
        /// </summary>
        SET_BL = 0,//赛多利斯
        AND_GR = 1, //艾德奈
        SAR_TP = 2, // SARTORIUS
        MTL_XP = 3, //梅特勒 XP604
        OHA_CP = 4, // 沃凯 
        LON_JD = 5, // 奥豪斯  LON
        HZK = 6,  //汉之康 HZK
        卓精 = 7,//卓精天平
    }
}
