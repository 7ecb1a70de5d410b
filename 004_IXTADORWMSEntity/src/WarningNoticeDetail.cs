/*
 * One person to notify for a warning, matched to its WarningNotice through WarnID and stored by
 * user name, not by ID.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 预警通知人员
    /// </summary>
    public class WarningNoticeDetail
    {
        public Guid DetailID { get; set; }

        public Guid WarnID { get; set; }

        public String UserName { get; set; }
    }
}
