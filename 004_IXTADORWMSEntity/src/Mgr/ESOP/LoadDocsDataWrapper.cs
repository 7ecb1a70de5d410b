/*
 * Bundles a kanban name with its per-product document summaries.
 */
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr.ESOP
{
    public class LoadDocsDataWrapper
    {
        public string KBName { get; set; }
        public IList<DocSummaryInfo> List { get; set; }
    }
}
