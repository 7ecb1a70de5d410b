using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.StockOut
{
    /// <summary>
    /// One box line of a shipment. Rows with the same CatID belong to the same outbound record. Qty
    /// is whole units here, unlike the decimal Qty on receivable item lines.
    /// </summary>
    [DataContract(IsReference = true)]
    public class StockOutDetailQueryWrapper
    {
        /// <summary>
        /// 出库ID
        /// </summary>
        public Guid CatID { get; set; }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string StkOutBillNo { get; set; }
        /// <summary>
        /// 出货確認人
        /// </summary>
        public string StkOutConfirmUserID { get; set; }
        /// <summary>
        /// 出貨時間
        /// </summary>
        public DateTime StkOutTime { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PrdCode { get; set; }
        /// <summary>
        /// 客戶名稱
        /// </summary>
        public string Customer { get; set; }
        /// <summary>
        /// 數量
        /// </summary>
        public int Qty { get; set; }
        /// <summary>
        /// 紙箱号码
        /// </summary>
        public string BoxNo { get; set; }
    }
}
