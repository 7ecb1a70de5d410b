/*
 * The same shape as LblTemplStd, but its DetailList holds LblTemplTypeDetail rows.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Basic
{
    public class LblTemplType
    {
        /// <summary>
        /// These mirror the codes of LblTemplStd. LblTemplTypeDetail.RecTypeStr matches the
        /// literals 1 to 3 rather than these constants, so editing a value here leaves its labels
        /// unchanged.
        /// </summary>
        public const int cTemplNone = 0;
        public const int cTemplJP = 1;
        public const int cTemplBag = 2;
        public const int cTempBox = 3;

        public Guid TemplTypeId { get; set; }

        //模板归属客户
        public string Client { get; set; }

        //记录汇总类型
        public int RecType_Sel { get; set; }

        //标签名称汇总
        public string TemplName_Sel { get; set; }

        //是否有效 
        public bool RetState { get; set; }

        //  创建时间
        public DateTime CreateTime { get; set; }

        //创建人
        public string UserId { get; set; }

        //备注
        public string Remark { get; set; }

        //明细信息
        public IList<LblTemplTypeDetail> DetailList { get; set; }
    }
}
