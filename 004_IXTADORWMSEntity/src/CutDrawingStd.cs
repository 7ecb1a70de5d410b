using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 款式标准管理
    /// </summary>
    public class CutDrawingStd
    {
        /// <summary>
        /// The limits are decimal Min and Max pairs for each axis. RecStatus is a plain bool, so an
        /// unset record reads as false.
        /// </summary>
        public Guid DrawingID { get; set; }

        /// <summary>
        /// 1050,1052,1054,7335,7336,7337,7338等
        /// </summary>
        public String DrawingCode { get; set; }

        /// <summary>
        /// 产品的型号
        /// </summary>
        public String PrdCode { get; set; }

        /// <summary>
        /// 长轴路切最小值
        /// </summary>
        public Decimal LengthMin { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        public Decimal LengthMax { get; set; }

        /// <summary>
        /// 短轴最小值
        /// </summary>
        public Decimal WidthMin { get; set; }

        /// <summary>
        /// 短轴最大值
        /// </summary>
        public Decimal WidthMax { get; set; }

        /// <summary>
        /// 记录状态
        /// </summary>
        public Boolean RecStatus { get; set; }


        /// <summary>
        /// CreateTime stays DateTime.MinValue until set.
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
