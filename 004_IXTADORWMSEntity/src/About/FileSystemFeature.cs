using System;

namespace IXTADOR.WMS.Entity.About
{
    /// <summary>
    /// 驱动器的特征 
    /// </summary>
    [Flags]
    public enum FileSystemFeature : uint
    {
        /// <summary>
        /// 区分大小写
        /// </summary>
        CaseSensitiveSearch = 0x00000001,
        /// <summary>
        /// 维护为大小写
        /// </summary>
        CasePreservedNames = 0x00000002,
        /// <summary>
        /// 磁盘使用Unicode的方式
        /// </summary>
        UnicodeOnDisk = 0x00000004,
        /// <summary>
        /// 持续的ACL
        /// </summary>
        PersistentACLS = 0x00000008,
        /// <summary>
        /// 支持文件压缩
        /// </summary>
        FileCompression = 0x00000010,
        /// <summary>
        /// 支持磁盘定额
        /// </summary>
        VolumeQuotas = 0x00000020,
        /// <summary>
        /// 支持用稀疏方式存储文件
        /// </summary>
        SupportsSparseFiles = 0x00000040,
        /// <summary>
        /// 支持重新分析点
        /// </summary>
        SupportsReparsePoints = 0x00000080,
        /// <summary>
        /// 装入的磁盘被压缩
        /// </summary>
        VolumeIsCompressed = 0x00008000,
        /// <summary>
        /// 支持对象ID
        /// </summary>
        SupportsObjectIDs = 0x00010000,
        /// <summary>
        /// 支持加密
        /// </summary>
        SupportsEncryption = 0x00020000,
        /// <summary>
        /// 为命名流
        /// </summary>
        NamedStreams = 0x00040000,
        /// <summary>
        /// 装入的磁盘是只读
        /// </summary>
        ReadOnlyVolume = 0x00080000,
        /// <summary>
        /// 为顺序写入一次
        /// </summary>
        SequentialWriteOnce = 0x00100000,
        /// <summary>
        /// 支持事务处理
        /// </summary>
        SupportsTransactions= 0x00200000
    }
}
