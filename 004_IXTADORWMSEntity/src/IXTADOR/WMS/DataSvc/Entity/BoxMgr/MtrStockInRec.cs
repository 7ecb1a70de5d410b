/*
 * Header of a material stock-in record keyed by RecID, with its rows in DetailList.
 * MtrStockInRecDetail rows point back through their own RecID and SNID. Confirmation is spread
 * over ConfirmStatus, ConfirmUserID, ConfirmDate and ConfirmTime, which are set independently.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.DataSvc.Entity.BoxMgr
{
    /// <summary>
    /// 组建源
    /// </summary>
    public class MtrStockInRec
    {
        public Guid RecID { get; set; }

        public string BillNo { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// 盒子条码编号
        /// </summary>
        public string StockCode { get; set; }

        //当前状态
        public bool ConfirmStatus { get; set; }

        public string ConfirmUserID { get; set; }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime ConfirmDate { get; set; }

        /// <summary>
        /// Null until assigned, so readers must check it before iterating.
        /// </summary>
        public IList<MtrStockInRecDetail> DetailList { get; set; }

        public string UserID { get; set; }

        public DateTime ConfirmTime { get; set; }

        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 条码主键
        /// </summary>
        public Guid SNID { get; set; }
    }
}
