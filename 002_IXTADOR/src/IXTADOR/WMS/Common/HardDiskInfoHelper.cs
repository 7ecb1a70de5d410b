using System;
using System.Runtime.InteropServices;

namespace IXTADOR.WMS.Common
{
    [Serializable]
    public struct HardDiskInfo     //定义一个用于返回硬盘信息的自定义结构类型 
    {
        public string ModuleNumber;               //硬盘型号
        public string Firmware;                     //硬盘固件版本
        public string SerialNumber;               //硬盘序列号
        /// <summary>
        /// Capacity is in MB, so a UInt32 holds up to about 4 PB.
        /// </summary>
        public UInt32 Capacity;                         //硬盘大小，以MB为单位
    }

    #region 结构定义
    /// <summary>
    /// Pack = 1 keeps these layouts byte-exact with the native drive query buffers; padding would
    /// shift every following field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SendCmdOutParams
    {
        public UInt32 cBufferSize;
        public DriverStatus DriverStatus;
        public IdSector bBuffer;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SendCmdInParams
    {
        public UInt32 cBufferSize;
        public IdeRegs irDriveRegs;
        public Byte bDriveNumber;
        /// <summary>
        /// ByValArray arrays must have exactly SizeConst elements when marshalled, or the structure
        /// size is wrong.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt32[] dwReserved;
        /// <summary>
        /// Single byte marking where the variable-length input data begins.
        /// </summary>
        public byte bBuffer;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DriverStatus
    {
        public Byte bDriverError;
        public Byte bIDEStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public Byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public UInt32[] dwReserved;

    }
    #endregion

}
