/*
 * A sender mail account entry: a row ID, the address, a SendPwd string and a UsesFor text.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class SendEmailInfo
    {
        public Guid RowID { get; set; }

        public string SendEmail { get; set; }

        public string SendPwd { get; set; }

        public string UsesFor { get; set; }
    }
}
