namespace IXTADOR.WMS.Entity.BaseInfo
{
    /// <summary>
    /// 芯片型号维护
    /// </summary>
    public class SX_ModelCode
    {
        /// <summary>
        /// 型号代码
        /// </summary>
        public string ModelCode { get; set; }

        /// <summary>
        /// 测试光源(250，300...)
        /// </summary>
        public string CM_CRI { get; set; }

        /// <summary>
        /// 测试类型(AAA...)
        /// </summary>
        public string CM_MODELTYPE { get; set; }

        /// <summary>
        /// 色温K(4000，5000...)
        /// </summary>
        public string KELVIN { get; set; }

        /// <summary>
        /// 整盒数量
        /// </summary>
        public int FullBoxUnit { get; set; }

        /// <summary>
        /// 分类汇总代码 1010
        /// </summary>
        public string PKGTYPE { get; set; }

        /// <summary>
        /// 库位
        /// </summary>
        public string Site { get; set; }

        /// <summary>
        /// Held as text with no stated format.
        /// </summary>
        public string MODELTYPE { get; set; }

        public string SUBPKGTYPE { get; set; }

        /// <summary>
        /// BMTC代码
        /// </summary>
        public string BMTCCODE { get; set; }


    }

}
