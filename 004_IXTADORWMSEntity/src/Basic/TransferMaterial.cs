using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 物料移库记录
    /// </summary>
    public class TransferMaterial
    {
        /// <summary>
        /// 行ID
        /// </summary>
        public Guid RowID { get; set; }

        /// <summary>
        /// 记录ID
        /// </summary>
        public Guid RecID { get; set; }

        /// <summary>
        /// 记录编号
        /// </summary>
        public string RecNo { get; set; }

        /// <summary>
        /// 工序ID
        /// </summary>
        public Guid ProcessID { get; set; }

        /// <summary>
        /// 料编号
        /// </summary>
        public string MagazineID { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperationType { get; set; }

        /// <summary>
        /// 操作人ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 工序
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// Work order number stored with each move, alongside the process.
        /// </summary>
        public string OrderNo { get; set; }

        /// <summary>
        /// Display name paired with UserID.
        /// </summary>
        public string UserName { get; set; }

    }
}
