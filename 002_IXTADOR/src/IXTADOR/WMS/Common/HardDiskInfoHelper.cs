/*
 * Defines a public struct that reports a drive's model, firmware, serial number and capacity, plus
 * internal byte-packed structs that match native buffers. One buffer sends a drive command and the
 * other reads back its 512-byte sector data. The input struct carries register values and a drive
 * number. The output struct holds a status block followed by the sector. Pack = 1 keeps each field
 * at an exact byte offset, so the structs can be marshalled as raw buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// Serializable lets the four public fields be serialized as they are.
    /// </summary>
    [Serializable]
    public struct HardDiskInfo     //定义一个用于返回硬盘信息的自定义结构类型 
    {
        public string ModuleNumber;               //硬盘型号
        public string Firmware;                     //硬盘固件版本
        public string SerialNumber;               //硬盘序列号
        public UInt32 Capacity;                         //硬盘大小，以MB为单位
    }

    #region 结构定义
    /// <summary>
    /// Laid out as 4 + 12 + 512 = 528 bytes: the size field, then the driver status, then the
    /// sector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SendCmdOutParams
    {
        public UInt32 cBufferSize;
        public DriverStatus DriverStatus;
        public IdSector bBuffer;
    }

    /// <summary>
    /// Totals 4 + 8 + 1 + 3 + 16 + 1 = 33 bytes, and bBuffer is only the first byte of any data
    /// that follows.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SendCmdInParams
    {
        public UInt32 cBufferSize;
        public IdeRegs irDriveRegs;
        public Byte bDriveNumber;
        /// <summary>
        /// ByValArray fields are inlined at a fixed length, so an array assigned here must hold
        /// exactly that many elements before marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public UInt32[] dwReserved;
        public byte bBuffer;
    }

    /// <summary>
    /// Twelve bytes in all: two status bytes, two reserved bytes and two reserved 32-bit words.
    /// </summary>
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
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IdeRegs
    {
        public Byte bFeaturesReg;
        public Byte bSectorCountReg;
        public Byte bSectorNumberReg;
        public Byte bCylLowReg;
        public Byte bCylHighReg;
        public Byte bDriveHeadReg;
        public Byte bCommandReg;
        public Byte bReserved;
    }

    /// <summary>
    /// The declared fields cover 256 bytes, and Size = 512 pads the struct to a full sector so the
    /// output buffer takes in all of it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 512)]
    internal struct IdSector
    {
        public ushort wGenConfig;
        public ushort wNumCyls;
        public ushort wReserved;
        public ushort wNumHeads;
        public ushort wBytesPerTrack;
        public ushort wBytesPerSector;
        public ushort wSectorsPerTrack;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ushort[] wVendorUnique;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] sSerialNumber;
        public ushort wBufferType;
        public ushort wBufferSize;
        public ushort wECCSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] sFirmwareRev;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] sModelNumber;
        public ushort wMoreVendorUnique;
        public ushort wDoubleWordIO;
        public ushort wCapabilities;
        public ushort wReserved1;
        public ushort wPIOTiming;
        public ushort wDMATiming;
        public ushort wBS;
        public ushort wNumCurrentCyls;
        public ushort wNumCurrentHeads;
        public ushort wNumCurrentSectorsPerTrack;
        public uint ulCurrentSectorCapacity;
        public ushort wMultSectorStuff;
        /// <summary>
        /// This field sits at byte offset 120, because Pack = 1 adds no alignment padding before a
        /// 32-bit field.
        /// </summary>
        public uint ulTotalAddressableSectors;
        public ushort wSingleWordDMA;
        public ushort wMultiWordDMA;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] bReserved;
    }
    #endregion


}
