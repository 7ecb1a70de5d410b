using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 成品水位报表
    /// </summary>
    public class FinishedProWaterReport
    {
        /// <summary>
        /// 画号
        /// </summary>
        public string Werks { get; set; }
        /// <summary>
        /// 销售订单
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }
        /// <summary>
        /// 批次
        /// </summary>
        public string BagLotNo { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Qty { get; set; }
        /// <summary>
        /// 销售员
        /// </summary>
        public string Salesman { get; set; }
        /// <summary>
        /// 存储位置
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// 预警时间--天
        /// </summary>
        public int EarlyWarnTime { get; set; }
        /// <summary>
        /// 呆滞时间--天
        /// </summary>
        public int SluggishTime { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 预警期限
        /// </summary>
        public DateTime EarlyWarnDate { get; set; }
        /// <summary>
        /// 呆滞期限
        /// </summary>
        public DateTime SluggishData { get; set; }
        /// <summary>
        /// 剩余有效期
        /// </summary>
        public int ValidDay
        {
            // Whole days from today until the sluggish date, with time of day dropped on both
            // sides. It goes negative once the date is past, e.g. today the 10th and date the 7th
            // gives -3.
            get
            {
                // The round trip through ToShortDateString cuts off the time using the current
                // culture format; it has the same effect as .Date.
                DateTime myToDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                DateTime mySluggishDate = Convert.ToDateTime(this.SluggishData.ToShortDateString());
                return mySluggishDate.Subtract(myToDate).Days;
            }
        }
        /// <summary>
        /// 呆滞天数
        /// </summary>
        public int SluggishDay
        {
            // Days past the sluggish date; it is 0 on the date itself and before it, e.g. date the
            // 7th and today the 10th gives 3.
            get
            {
                if (DateTime.Now.Date > this.SluggishData.Date)
                {
                    DateTime mySluggishDate = Convert.ToDateTime(this.SluggishData.ToShortDateString());
                    DateTime myToDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    return myToDate.Subtract(mySluggishDate).Days;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
