/*
 * MaterialUsedUpRec marks one lot as used up, with its operator, time, product type, quantity and
 * unit. MaterialTotalUseQuantity holds a summed quantity per product type and unit.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 物料批次使用完成记录
    /// </summary>
    public class MaterialUsedUpRec
    {
        public Guid RowId { get; set; }
        /// <summary>
        /// 批号
        /// </summary>
        public String LotNo { get; set; }
        /// <summary>
        /// 操作者
        /// </summary>
        public String OpUserID { get; set; }
        public DateTime CreateTime { get; set; }

        public String ProductType { get; set; }
        /// <summary>
        /// Qty is a string, not a number, so summing it needs parsing first; SumQty below is a
        /// string as well.
        /// </summary>
        public String Qty { get; set; }
        public String Unit { get; set; }
    }

    /// <summary>
    /// 物料使用总和统计
    /// </summary>
    public class MaterialTotalUseQuantity
    {
        public String ProductType { get; set; }
        public String SumQty { get; set; }
        public String Unit { get; set; }
    }
}
