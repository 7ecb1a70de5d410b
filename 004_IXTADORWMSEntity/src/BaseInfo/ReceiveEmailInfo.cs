/*
 * Pairs a SendEmailID GUID with one receiving email address string.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class ReceiveEmailInfo
    {
        public Guid SendEmailID { get; set; }

        public string ReceiveEmail { get; set; }
    }
}
