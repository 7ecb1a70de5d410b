/*
 * Ties a SingleID to a product type, a customer and a customer code, with a ProVersion string
 * under its own row ID.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class SingleVer
    {
        public Guid RowID { get; set; }

        public Guid SingleID { get; set; }
       
        public string ProductType { get; set; }
       
        public string CustomerID { get; set; }
       
        public string CstCode { get; set; }
       
        public string ProVersion { get; set; }
    }
}
