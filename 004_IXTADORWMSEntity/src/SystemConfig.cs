using System;
using System.IO.Ports;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// Windows 单机电脑的一些配置！
    /// </summary>
    public class SystemConfig
    {
        /// <summary>
        /// 原材料称量的参数提出来与公用配置分开存放
        /// </summary>
        public BalanceConfig BalanceConfigObj { get; set; }

        /// <summary>
        /// Sub-configs are not created here, so a new SystemConfig has all three set to null.
        /// </summary>
        public PrinterConfig PrinterConfigObj { get; set; }

        /// <summary>
        /// UIConfig.BurnDataInputTimeout uses 0 for not set. Code that reads it must treat 0 as
        /// unset, not as an immediate timeout.
        /// </summary>
        public UIConfig UIConfig { get; set; }
    }

    /// <summary>
    /// 称重配置
    /// </summary>
    public class BalanceConfig
    {
        /// <summary>
        /// 端口号
        /// </summary>
        public string PortName { get; set; }
        /// <summary>
        /// 波特率
        /// </summary>
        public int BaudRate { get; set; }
        /// <summary>
        /// 数据位
        /// </summary>
        public int DataBits { get; set; }

        /// <summary>
        /// If left unset, StopBitsObj is StopBits.None, which SerialPort rejects with an exception.
        /// ParityObj and HandshakeObj default to None.
        /// </summary>
        public StopBits StopBitsObj { get; set; }

        public Parity ParityObj { get; set; }

        public Handshake HandshakeObj { get; set; }

        /// <summary>
        /// 最大称量值
        /// </summary>
        public Decimal MaxMeasuringValue { get; set; }

        /// <summary>
        /// 最大称量值的十分位形式
        /// </summary>
        public Decimal MaxMeasuringValueForTenTh { get; set; }

        /// <summary>
        /// 胶桶的标准重量
        /// </summary>
        public Decimal ContainerMinWeight { get; set; }

        /// <summary>
        /// 称重数据读取延时
        /// </summary>
        public Int32 WeightCollectDelay { get; set; }

        /// <summary>
        /// 自动锁定键盘
        /// </summary>
        public Boolean AutoLockKey { get; set; }

        /// <summary>
        /// 称重加料完成后弹出称量提示对话框 
        /// </summary>
        public Boolean PopupAfterFinished { get; set; }

        /// <summary>
        /// No unit is given here. It reads as 0 until set.
        /// </summary>
        public Int32 AddMaterialTipsInterval { get; set; }


        /// <summary>
        /// BalanceAccTypeObj decides the operation order, so check it before changing any weighing
        /// step sequence.
        /// </summary>
        public BalanceType BalanceTypeObj { get; set; }

        /// <summary>
        /// 点式天平和计数天平操作顺序不一样
        /// </summary>
        public BalanceAccType BalanceAccTypeObj { get; set; }
    }

    /// <summary>
    /// 标签打印配置
    /// </summary>
    public class PrinterConfig
    {
        /// <summary>
        /// 原材料自动打印标签
        /// </summary>
        public Boolean AutoPrint { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public Int32 PrintCount { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public String PrinterName { get; set; }

        /// <summary>
        /// LableWidth, LableFontSize and PaddingLeft are ints and read as 0 until set.
        /// </summary>
        public Int32 LableWidth { get; set; }

        public Int32 LableFontSize { get; set; }

        public Int32 PaddingLeft { get; set; }

        /// <summary>
        /// 大批原材料条码
        /// </summary>
        public Boolean BigMaterialBarcode { get; set; }

        /// <summary>
        /// 工单进线条码
        /// </summary>
        public Boolean BigOrderBarcodeBarcode { get; set; }
    }

    /// <summary>
    /// 界面配置
    /// </summary>
    /// <seealso cref="IXTADOR.WMS.Entity.SystemConfig" />
    public class UIConfig
    {
        /// <summary>
        /// 界面列表数据的显示字体大小
        /// </summary>
        public Int32 FontSizeForGrid { get; set; }

        /// <summary>
        /// 烧结数据输入超时时间，未设置为0，单位秒
        /// </summary>
        public Int32 BurnDataInputTimeout { get; set; }
    }
}
