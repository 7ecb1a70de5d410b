/*
 * Upper and lower limit offsets, as doubles, for one order across three measured quantities, with
 * each USL and LSL stored separately.
 */
namespace IXTADOR.WMS.Entity.Basic
{
    public class PrdTaskCtrlValueWrapper
    {
        public string OrderNo { get; set; }

        public double HanQiuPushUSLOffset { get; set; }
        public double HanQiuPushLSLOffset { get; set; }

        public double HanQiuCanJingLiangUSLOffset { get; set; }
        public double HanQiuCanJingLiangLSLOffset { get; set; }

        public double XianHuTensionUSLOffset { get; set; }
        public double XianHuTensionLSLOffset { get; set; }
    }
}
