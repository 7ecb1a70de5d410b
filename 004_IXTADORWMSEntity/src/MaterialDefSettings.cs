/*
 * Holds one configurable string prefix per material kind: SilconA, SilconB, two each of red, green
 * and yellow powder, and an addition. The class itself matches nothing against them.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    public class MaterialDefSettings
    {
        public String SilconAPrefix { get; set; }

        public String SilconBPrefix { get; set; }

        public String RedPowder1Prefix { get; set; }
        public String RedPowder2Prefix { get; set; }

        public String GreenPowder1Prefix { get; set; }
        public String GreenPowder2Prefix { get; set; }

        public String YellowPowder1Prefix { get; set; }
        public String YellowPowder2Prefix { get; set; }

        public String AdditionPrefix { get; set; }
    }
}
