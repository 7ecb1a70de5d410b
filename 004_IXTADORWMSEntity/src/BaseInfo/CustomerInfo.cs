/*
 * A customer record made of a row GUID, a customer ID and a name.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class CustomerInfo
    {
        public Guid RowID { get; set; }

        public string CstmID { get; set; }

        public string CstmName { get; set; }
    }
}
