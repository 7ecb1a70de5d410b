/*
 * Models a material stock-in bill and its transfer confirmation. MtrStockInRec is the header, with
 * bill and customer codes, operator, and confirmation state, user and time. The
 * MtrStockInRecDetail rows in DetailList describe each roll received. Besides the list, the header
 * also carries single-roll fields: SN, material code, name and spec, and storage position with its
 * user and time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockIn
{
    [DataContract(IsReference = true)]
    public class MtrStockInRec
    {
        public Guid RecID { get; set; }
        /// <summary>
        /// 單號
        /// </summary>
        public string BillNo { get; set; }
        /// <summary>
        /// 客戶代碼
        /// </summary>
        public string StockCode { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 操作時間
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 調撥確认状态
        /// </summary>
        public bool ConfirmStatus { get; set; }

        /// <summary>
        /// 調撥確認人
        /// </summary>
        public string ConfirmUserID { get; set; }

        /// <summary>
        /// 料卷條碼号
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// 調撥確認時間
        /// </summary>
        public DateTime ConfirmTime { get; set; }

        /// <summary>
        /// The list is null until assigned; each detail repeats the header's RecID field.
        /// </summary>
        public IList<MtrStockInRecDetail> DetailList { get; set; }

        public string MtrCode { get; set; }
        public string MtrName { get; set; }

        public string StkPos { get; set; }

        public string StkPosUserID { get; set; }

        public DateTime StkPosTime { get; set; }

        public string MtrSpec { get; set; }
    }

    [DataContract(IsReference = true)]
    public class MtrStockInRecDetail
    {
        public Guid DetailID { get; set; }

        public Guid RecID { get; set; }

        public Guid SNID { get; set; }

        public Guid MtrID { get; set; }

        public string MtrCode { get; set; }

        public string MtrName { get; set; }

        /// <summary>
        /// Storage position, who set it and when are kept per roll, so rolls of one bill can each
        /// record a different place.
        /// </summary>
        public string StkPos { get; set; }

        public string StkPosUserID { get; set; }

        public DateTime StkPosTime { get; set; }

        public string MtrSpec { get; set; }

        public string SN { get; set; }
    }
}
