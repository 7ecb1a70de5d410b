/*
 * A plain record with six settable properties: an integer ID and five strings, among them BinCode,
 * PartNo and CustModelName.
 */
namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class RaldalixBinCodeInfo
    {
        public int ID { get; set; }

        public string MN { get; set; }

        public string BinCode { get; set; }

        public string Code { get; set; }

        public string PartNo { get; set; }

        public string CustModelName { get; set; }
    }
}
