/*
 * One history entry of a stock operation. OpType holds one of the three op_type constants, and
 * OpTypeStr turns it into a label on every read.
 */
using System;

namespace IXTADOR.WMS.Entity.Query
{
    /// <summary>
    /// 备货单分割操作历史记录
    /// </summary>
    public class StkOpLog
    {
        /// <summary>
        /// 取消入库
        /// </summary>
        public const Int32 op_type_in_return = 0x0;

        /// <summary>
        /// 取消备货
        /// </summary>
        public const Int32 op_type_prepare_return = 0x1;

        /// <summary>
        /// 报废
        /// </summary>
        public const Int32 op_type_scrap = 0x3;

        /// <summary>
        /// 桁条码入库记录ID，备货单操作历史ID
        /// </summary>
        public System.Guid LogID { get; set; }

        public String BillNo { get; set; }

        public String PrdCode { get; set; }

        public String BoxNo { get; set; }

        /// <summary>
        /// An Int32, unlike the decimal quantities of other records, so fractional amounts cannot
        /// be held.
        /// </summary>
        public Int32 Qty { get; set; }


        /// <summary>
        /// 详情行ID
        /// </summary>
        public Guid StkInRowID { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public Int32 OpType { get; set; }


        public String OpTypeStr
        {
            get
            {
                String rtn = String.Empty;

                // The codes are 0, 1 and 3; 2 or any other value matches no case and leaves the
                // empty string.
                switch (OpType)
                {
                    case op_type_in_return:
                        rtn = "取消入库";
                        break;
                    case op_type_prepare_return:
                        rtn = "取消备货";
                        break;
                    // The label reads 库存报废, which is longer than the constant's 报废 comment.
                    case op_type_scrap:
                        rtn = "库存报废"; 
                        break;
                }

                // Never null: an unmatched code returns String.Empty.
                return rtn;
            }
        }

        public String UserID { get; set; }

        /// <summary>
        /// 业务发生时间
        /// </summary>
        public DateTime BizTime { get; set; }
    }
}
