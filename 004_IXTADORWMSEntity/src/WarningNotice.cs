/*
 * A warning definition with its name, details and last editor, plus the people to notify; each
 * detail row links back by WarnID.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    public class WarningNotice
    {
        public Guid WarnID { get; set; }
        public String WarningName { get; set; }
        public String WarningDetail { get; set; }
        public String UserID { get; set; }
        public DateTime ModifyTime { get; set; }

        public IList<WarningNoticeDetail> DetailList { get; set; }
    }
}
