/*
 * One product-type entry of the kind a FlowCardTempRec keeps in lstType, with its own selection
 * flag, a FctRowID, a creator and a time.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class FlowCardProTypeRec
    {
        public bool IsSelectedType { get; set; }

        public Guid RowID { get; set; }

        public Guid FctRowID { get; set; }

        public string ProductType { get; set; }
    
        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
