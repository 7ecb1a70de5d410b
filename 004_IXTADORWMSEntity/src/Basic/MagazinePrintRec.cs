using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 制令单打印记录
    /// </summary>
    public class MagazinePrintRec
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected { get; set; }


        /// <summary>
        /// 行ID
        /// </summary>
        public Guid RowID { get; set; }

        /// <summary>
        /// 料盒编号
        /// </summary>
        public string RecNo { get; set; }


        /// <summary>
        /// 实收数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string LotNo { get; set; }

        /// <summary>
        /// 工单号
        /// </summary>
        public string OrderNo { get; set; }

        //制令单号
        public string OrderFormNo { get; set; }

        //计划开始日期
        public DateTime PlanStartDate { get; set; }

        //计划结束日期
        public DateTime PlanEndDate { get; set; }

        //投入生产线
        public string WorkCenter { get; set; }

        //先进先出库
        public string Stock { get; set; }


        /// <summary>
        /// 打印人
        /// </summary>
        public string PrintUserID { get; set; }


        /// <summary>
        /// 打印时间
        /// </summary>
        public DateTime CreateTime { get; set; }


        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
    }
}
