/*
 * Records one warning notice, keyed by WarnID: its name and description, who raised it and when,
 * and who released it and when.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    [DataContract(IsReference = true)]
    public class WarningNoticeRec
    {
        public Guid WarnID { get; set; }
        public string WarnName { get; set; }
        public string WarnDesc { get; set; }
        public DateTime CreateTime { get; set; }
        public string CreateUserID { get; set; }
        public DateTime ReleaseTime { get; set; }
        public string ReleaseUserID { get; set; }
    }
}
