namespace IXTADOR.WMS.Entity.About
{
    /// <summary>
    /// 驱动信息
    /// </summary>
    public class VolumeInformation
    {
        /// <summary>
        /// 根路径
        /// </summary>
        public string RootPath { get; set; }

        /// <summary>
        /// 驱动器名称
        /// </summary>
        public string VolumeName { get; set; }

        /// <summary>
        /// 驱动器序列号
        /// </summary>
        public uint VolumeSerialNumber { get; set; }

        /// <summary>
        /// 驱动器格式名称
        /// </summary>
        public string FileSystemName { get; set; }

        /// <summary>
        /// 驱动器的最长（以字节为单位）路径
        /// </summary>
        public uint MaximumComponentLength { get; set; }

        /// <summary>
        /// 驱动器的特征描述
        /// </summary>
        public FileSystemFeature FileSystemFlags { get; set; }
    }
}
