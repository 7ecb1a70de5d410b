/*
 * Pairs a record ID with a currency code for a currency drop-down list.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 币种下拉描述
    /// </summary>
    public class CurrencySelect
    {
        public Guid RecID { get; set; }

        public string Currency { get; set; }
    }
}
