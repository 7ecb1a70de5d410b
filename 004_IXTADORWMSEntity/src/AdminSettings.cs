/*
 * Holds administrative switches and one decimal weight threshold as plain auto-properties. Nothing
 * here validates or links them, so each flag starts false and the threshold starts at zero until a
 * caller sets it.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    public class AdminSettings
    {
        public bool LogEnabled { get; set; }

        public bool OutRecAuditEnabled { get; set; }

        public bool ConfirmStableValue { get; set; }

        public bool InputQtyConfirmOrder { get; set; }

        public bool LowStockQtyTips { get; set; }

        /// <summary>
        /// 挂钩是否允许更换仓位
        /// </summary>
        public bool ChangeHolderForHungup { get; set; }

        /// <summary>
        /// 挂钩更换仓位最小重量
        /// </summary>
        public Decimal SecondHolderMinWeightForHungup { get; set; }

        /// <summary>
        /// 允许混胶
        /// </summary>
        public bool MultipleMix { get; set; }

        /// <summary>
        /// 是否控制硅胶称量批次号相同
        /// </summary>
        public bool MtrLotNoCtrl { get; set; }
    }
}
