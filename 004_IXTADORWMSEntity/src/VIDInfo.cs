/*
 * Wraps a single Guid so that it can be passed as an object.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    public class VIDInfo
    {
        public Guid VID { get; set; }
    }
}
