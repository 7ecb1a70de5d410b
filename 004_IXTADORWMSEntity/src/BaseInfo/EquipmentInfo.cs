using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    /// <summary>
    /// Machine record with its process, capacity, status and current order.
    /// </summary>
    public class EquipmentInfo
    {

        /// <summary>
        /// 关联的设备编号
        /// </summary>
        public string MachineNo { get; set; }

        /// <summary>
        /// 设备唯一编号
        /// </summary>
        public string EqOnlyNo { get; set; }

        /// <summary>
        /// 工序ID
        /// </summary>
        public Guid ProcessID { get; set; }

        /// <summary>
        /// 工序
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string EqNo { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// 标准产能（UPH）
        /// </summary>
        public decimal StdUPH { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public string ModifyUserID { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUserName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 设备状态 0空闲 1正常使用 2维修 3保养 4封存 5设备调试
        /// </summary>
        public int DeviceStatus { get; set; }

        /// <summary>
        /// 设备状态
        /// </summary>
        public string DeviceStatusString
        {
            // Derived from DeviceStatus on every read.
            get
            {
                // Only 0 to 5 have labels; any other value gives an empty string.
                switch (DeviceStatus)
                {
                    case 0:
                        return "空闲";
                    case 1:
                        return "正常使用";
                    case 2:
                        return "维修";
                    case 3:
                        return "保养";
                    case 4:
                        return "封存";
                    case 5:
                        return "设备调试";
                    default:
                        break;

                }
                // Unknown codes show blank rather than throwing.
                return string.Empty;
            }
        }

        /// <summary>
        /// 当前工单
        /// </summary>
        public string CurrentOrderNo { get; set; }

        /// <summary>
        /// 基准OEE
        /// </summary>
        public decimal OEE { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// 设备说明要求
        /// </summary>
        public string DeviceRequire { get; set; }

        /// <summary>
        /// 设备厂家
        /// </summary>
        public string DeviceVendors { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Drives OutOrInString below.
        /// </summary>
        public bool IsOutOrIn { get; set; }

        /// <summary>
        /// True shows as yes, false as no.
        /// </summary>
        public string OutOrInString
        {
            get
            {
                if (IsOutOrIn)
                    return "是";
                else
                    return "否";
            }
        }

        public string UserType { get; set; }
    }
}
