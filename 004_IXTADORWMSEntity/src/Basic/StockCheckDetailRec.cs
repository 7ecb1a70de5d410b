/*
 * One counted line of a stock check: product, plant, stock and note, unit and quantity, under its
 * own RowID and a ChkRowID.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 填数明细
    /// </summary>
    public class StockCheckDetailRec
    {
        public Guid RowID { get; set; }

        public Guid ChkRowID { get; set; }

        public string ProductType { get; set; }
        
        public string ProductName { get; set; }

        public string Werks { get; set; }

        public string Stock { get; set; }

        public string StockRemark { get; set; }

        public string Unit { get; set; }

        public decimal Qty { get; set; }
    }
}
