/*
 * Links an order number to a material lot number, with the operator and the creation time of that
 * link.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 按工单统计物料使用
    /// </summary>
    public class MaterialUsedByOrder
    {
        public String OrderNo { get; set; }
        
        public String LotNo { get; set; }
        
        public String OpUserID { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
