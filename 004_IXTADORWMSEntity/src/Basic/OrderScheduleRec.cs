using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 工单排产信息
    /// </summary>
    public class OrderScheduleRec
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 行ID
        /// </summary>
        public Guid RowID { get; set; }

        /// <summary>
        /// 工单号
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// 工单ID
        /// </summary>
        public Guid OrderId { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string EqNo { get; set; }

        /// <summary>
        /// 设备厂家
        /// </summary>
        public string DeviceVendors { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// 工序ID
        /// </summary>
        public Guid ProcessId { get; set; }

        /// <summary>
        /// 工序
        /// </summary>
        public string ProcessName { get; set; }
        
        /// <summary>
        /// 排产人ID
        /// </summary>
        public string PlanUserID { get; set; }

        /// <summary>
        /// 排产人
        /// </summary>
        public string PlanUserName { get; set; }

        /// <summary>
        /// 排产时间
        /// </summary>
        public DateTime PlanTime { get; set; }

        /// <summary>
        /// 开机人ID
        /// </summary>
        public string StartEqUserID { get; set; }

        /// <summary>
        /// 开机人
        /// </summary>
        public string StartEqUserName { get; set; }

        /// <summary>
        /// 开机时间
        /// </summary>
        public DateTime StartEqTime { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public int EnableStatus { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 关机时间
        /// </summary>
        public DateTime EndEqTime { get; set; }

        /// <summary>
        /// 设备切换目的设备
        /// </summary>
        public string ChangeToEqNo { get; set; }

        /// <summary>
        /// 开机状态 0未开机 1已开机 2已完成
        /// </summary>
        public int StartUpStatus { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品型号
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// 开机状态
        /// </summary>
        public string StartUpStatusString
        {
            // Derived from StartUpStatus on every read, so it needs no storage and cannot go
            // stale.
            get
            {
                // Only 0, 1 and 2 have labels; any other value falls through to an empty string.
                switch (StartUpStatus)
                {
                    case 0:
                        return "未开机";
                    case 1:
                        return "已开机";
                    case 2:
                        return "已完成";
                }

                // An unknown status shows as a blank cell in a grid rather than throwing.
                return string.Empty;
            }
        }

        /// <summary>
        /// 排产时间
        /// </summary>
        public string PlanTimeString { get; set; }

        /// <summary>
        /// 开机时间
        /// </summary>
        public string StartEqTimeString { get; set; }
    }
}
