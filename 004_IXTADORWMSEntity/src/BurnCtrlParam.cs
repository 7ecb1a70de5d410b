/*
 * Bundles float control values in pairs, a Percent and an AfterPercent for each metric, plus a
 * near-tag count and an absolute offset. The class only stores them and applies no range checks.
 */
namespace IXTADOR.WMS.Entity
{
    public class BurnCtrlParam
    {
        public float SeWenPercent { get; set; }
        public float SeWenAfterPercent { get; set; }
        public float LiangDuPercent { get; set; }
        public float LiangDuAfterPercent { get; set; }
        public float SeRongChaPercent { get; set; }
        public float SeRongChaAfterPercent { get; set; }
        public float XianZhiPercent { get; set; }
        public float XianZhiAfterPercent { get; set; }
        public float R9Percent { get; set; }
        public float R9AfterPercent { get; set; }

        public float SeRongCha2Percent { get; set; }
        public float SeRongCha2AfterPercent { get; set; }

        public float SeRongCha4Percent { get; set; }
        public float SeRongCha4AfterPercent { get; set; }

        /// <summary>
        /// 发光强度和光通量按百分比控制
        /// </summary>
        public float LightStdPercent { get; set; }
        /// <summary>
        /// Completes the LightStd pair in the same Percent/AfterPercent pattern as the metrics
        /// above.
        /// </summary>
        public float LightStdAfterPercent { get; set; }

        public int TagNearCount{get;set;}

        /// <summary>
        /// A double, unlike the float percentages, so arithmetic mixing it with them is done in
        /// double.
        /// </summary>
        public double AbsoluteROffset { get; set; }
    }
}
