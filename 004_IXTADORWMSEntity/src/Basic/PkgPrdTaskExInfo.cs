/*
 * Extra packaging data for one order keyed by OrderID: three tag template strings, two type flags
 * and a standard reel quantity.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class pkgPrdTaskExInfo
    {
        public Guid OrderID { get; set; }

        public string TagTpInner { get; set; }

        public string TagTpOuter { get; set; }

        public string TagTpOutBox { get; set; }

        public string PkgTypeFlag { get; set; }

        public string FGTypeFlag { get; set; }

        public int ReelStdQty { get; set; }
    }
}
