using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 芯片参数
    /// </summary>
    public class ChipPara
    {
        /// <summary>
        /// UI selection flag for grid rows; not part of the chip test data.
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// 行号
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// 膜号
        /// </summary>
        public string DiaphragmNo { get; set; }
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
        /// <summary>
        /// 品种
        /// </summary>
        public string PrdType { get; set; }
        /// <summary>
        /// 封装数
        /// </summary>
        public decimal Qty { get; set; }
        /// <summary>
        /// 包号
        /// </summary>
        public string BagNo { get; set; }
        /// <summary>
        /// VF下限
        /// </summary>
        public decimal VFMin { get; set; }
        /// <summary>
        /// VF上限
        /// </summary>
        public decimal VFMax { get; set; }
        /// <summary>
        /// VF均值
        /// </summary>
        public decimal VFAvg { get; set; }
        /// <summary>
        /// VF标准差
        /// </summary>
        public decimal VFStd { get; set; }
        /// <summary>
        /// IV下限
        /// </summary>
        public decimal IVMin { get; set; }
        /// <summary>
        /// IV上限
        /// </summary>
        public decimal IVMax { get; set; }
        /// <summary>
        /// IV均值
        /// </summary>
        public decimal IVAvg { get; set; }
        /// <summary>
        /// IV标准差
        /// </summary>
        public decimal IVStd { get; set; }
        /// <summary>
        /// WLD下限
        /// </summary>
        public decimal WLDMin { get; set; }
        /// <summary>
        /// WLD上限
        /// </summary>
        public decimal WLDMax { get; set; }
        /// <summary>
        /// WLD均值
        /// </summary>
        public decimal WLDAvg { get; set; }
        /// <summary>
        /// WLD标准差
        /// </summary>
        public decimal WLDStd { get; set; }
        /// <summary>
        /// PO单号
        /// </summary>
        public string PONo { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
    }
}
