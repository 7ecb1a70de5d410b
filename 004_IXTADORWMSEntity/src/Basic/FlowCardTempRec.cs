/*
 * A flow-card template header with a name, creator and time, plus its lists of product types and
 * route steps.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Basic
{
    public class FlowCardTempRec
    {
        /// <summary>
        /// lstType and lstRoute are public fields rather than properties, and they start null until
        /// assigned.
        /// </summary>
        public IList<FlowCardProTypeRec>  lstType;
        public IList<FlowCardRouteRec> lstRoute;

        public bool IsSelected { get; set; }

        public Guid RowID { get; set; }
       
        public string TempName { get; set; }
        
        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
