/*
 * One file's name and raw bytes, tied to a client version through VersionID.
 */
using System;

namespace IXTADOR.WMS.Entity.Version
{
    public class CEFile
    {
        public Guid VersionID { get; set; }

        public String FileName { get; set; }

        public Byte[] BIN { get; set; }
    }
}
