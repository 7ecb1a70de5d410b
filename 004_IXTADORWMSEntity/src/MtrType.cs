/*
 * A material type code keyed by RecID, with two localized names under the _CN and _VI suffixes.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 物料类型
    /// </summary>
    public class MtrType
    {
        public Guid RecID { get; set; }

        public String MaterialType { get; set; }

        public String MaterialType_CN { get; set; }
        public String MaterialType_VI { get; set; }
    }
}
