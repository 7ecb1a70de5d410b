/*
 * Groups DocInfo records under one PrdCode for display, with selection and first-show flags and a
 * separately set DocCount.
 */
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr.ESOP
{
    public class DocSummaryInfo
    {
        public bool IsSelected { get; set; }
        public bool FirstShow { get; set; }
        public string PrdCode { get; set; }
        public int DocCount { get; set; }
        public IList<DocInfo> DocList { get; set; }
    }
}
