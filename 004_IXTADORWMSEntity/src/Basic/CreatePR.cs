using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 创建请购单
    /// </summary>
    public class CreatePR
    {
        /// <summary>
        /// 行号
        /// </summary>
        public Guid RowID { get; set; }
        /// <summary>
        /// PO单号
        /// </summary>
        public string BNFPO { get; set; }
        /// <summary>
        /// 物料编号
        /// </summary>
        public string MATNR { get; set; }
        /// <summary>
        /// 画号
        /// </summary>
        public string WERKS { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string MENGE { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string MEINS { get; set; }
        /// <summary>
        /// 交货日期
        /// </summary>
        public string LFDAT { get; set; }
        /// <summary>
        /// 存储位置
        /// </summary>
        public string LGORT { get; set; }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string EKGRP { get; set; }
        /// <summary>
        /// 公司代码
        /// </summary>
        public string EKORG { get; set; }
        /// <summary>
        /// 请购员
        /// </summary>
        public string AFNAM { get; set; }
        /// <summary>
        /// 采购凭证
        /// </summary>
        public string INFNR { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
