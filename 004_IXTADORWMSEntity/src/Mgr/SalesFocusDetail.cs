/*
 * Holds one forecast line for a product under a SalesFocus header (SFID), with quantity and amount
 * plus string forms that show whole values without a fraction.
 */
using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    /// <summary>
    /// 销售预测单明细
    /// </summary>
    public class SalesFocusDetail
    {
        public Guid DetailID { get; set; }
        public Guid SFID { get; set; }
        public string PrdCode { get; set; }
        public decimal PrdPrice { get; set; }
        public decimal FocusQty { get; set; }
        public string FocusQtyStr
        {
            get {
                // A value above its int truncation has a fraction: 2.5 > 2 prints "2.5", while
                // 3.00 equals 3 and prints "3"; a value beyond int range throws OverflowException
                // on the cast.
                if (FocusQty > (int)FocusQty)
                {
                    return FocusQty.ToString();
                }
                else
                {
                    return ((int)FocusQty).ToString();
                }
            }
        }
        public decimal Amount { get; set; }
        public string AmountStr
        {
            get
            {
                // Both branches format with N4 under the current culture, so 1234.5 gives
                // "1,234.5000" and 1234 gives "1,234.0000".
                if (Amount > (int)Amount)
                {
                    return Amount.ToString("N4");
                }
                else
                {
                    return ((int)Amount).ToString("N4");
                }
            }
        }
        public decimal BoxStdQty { get; set; }
        public string Pallet { get; set; }
        public decimal Price { get; set; }
        public string Currency { get; set; }
    }
}
