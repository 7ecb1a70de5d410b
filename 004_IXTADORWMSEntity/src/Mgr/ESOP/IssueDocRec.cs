/*
 * Records one issue of a product's documents to a kanban, carrying the same KBID, IPAddr and
 * KBName fields as KanbanInfo.
 */
using System;

namespace IXTADOR.WMS.Entity.Mgr.ESOP
{
    public class IssueDocRec
    {
        public Guid RecID { get; set; }
        public string PrdCode { get; set; }
        public Guid KBID { get; set; }
        public string IPAddr { get; set; }
        public string KBName { get; set; }
        public string UserID { get; set; }
        public DateTime BizTime { get; set; }
    }
}
