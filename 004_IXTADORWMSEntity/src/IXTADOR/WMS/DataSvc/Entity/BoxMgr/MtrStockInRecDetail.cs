using System;

namespace IXTADOR.WMS.DataSvc.Entity.BoxMgr
{
    /// <summary>
    /// One material line of a stock-in slip. SNID and RecID tie it to the barcode and to the slip
    /// header.
    /// </summary>
    public class MtrStockInRecDetail
    {
        public Guid DetailID { get; set; }

        public Guid SNID { get; set; }

        public Guid RecID { get; set; }

        public Guid MtrID { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string SN { get; set; }

        /// <summary>
        /// 物料名称
        /// </summary>
        public string MtrName { get; set; }

        /// <summary>
        /// 物料代号
        /// </summary>
        public string MtrCode { get; set; }

        /// <summary>
        /// 物料规格
        /// </summary>
        public string MtrSpec { get; set; }

        /// <summary>
        /// 入库日期
        /// </summary>
        public string InComDate { get; set; }

        /// <summary>
        /// 仓库存放位置
        /// </summary>
        public string StkPos { get; set; }

        /// <summary>
        /// 仓储确认人
        /// </summary>
        public string StkPosUserID { get; set; }

        /// <summary>
        /// StkPosTime is a DateTime, but InComDate is a string, so the format of InComDate depends
        /// on whoever fills it.
        /// </summary>
        public DateTime StkPosTime { get; set; }

    }
}
