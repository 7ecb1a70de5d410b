namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// NTP 多功能字段-模式
    /// NTP mode constants.
    /// </summary>
    public enum _Mode
    {
        /// <summary>
        /// Symmetric Active.
        /// </summary>
        SymmetricActive,
        /// <summary>
        /// Symmetric Passive.
        /// </summary>
        SymmetricPassive,
        /// <summary>
        /// Client.
        /// </summary>
        Client,
        /// <summary>
        /// Server.
        /// </summary>
        Server,
        /// <summary>
        /// Broadcast
        /// </summary>
        Broadcast,
        /// <summary>
        /// Unknown.
        /// </summary>
        Unknown
    }
    /// <summary>
    /// NTP 多功能字段-警告指示
    /// NTP leaping indicator constants.
    /// </summary>
    public enum _LeapIndicator
    {
        /// <summary>
        /// No warning.
        /// </summary>
        NoWarning,
        /// <summary>
        /// Last minute had 61 seconds.
        /// </summary>
        LastMinute61,
        /// <summary>
        /// Last minute had 59 seconds.
        /// </summary>
        LastMinute59,
        /// <summary>
        /// Alarm condition (clock not synchronized).
        /// </summary>
        Alarm
    }
    /// <summary>
    /// NTP 多功能字段-协议栈级别
    /// NTP stratum value constants.
    /// </summary>
    public enum _Stratum
    {
        /// <summary>
        ///Unspecified
        /// </summary>
        Unspecified,
        /// <summary>
        /// Primary Reference.
        /// </summary>
        PrimaryReference,
        /// <summary>
        /// Secondary Reference.
        /// </summary>
        SecondaryReference,
        /// <summary>
        ///  Reserved.
        /// </summary>
        Reserved
    }

}
