/*
 * One route step of the kind held in FlowCardTempRec.lstRoute, ordered by SerNo, with an
 * IsSelectedRoute flag kept apart from the template's IsSelected.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class FlowCardRouteRec
    {
        public bool IsSelectedRoute { get; set; }

        public Guid RowID { get; set; }
     
        public Guid FctRowID { get; set; }
     
        public int SerNo { get; set; }
     
        public string Route { get; set; }
     
        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
