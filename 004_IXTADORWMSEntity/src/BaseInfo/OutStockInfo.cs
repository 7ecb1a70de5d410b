/*
 * Sums up shipping stock for one product type: ordered, delivered, residual, shippable and
 * selected quantities, each stored on its own and none computed from another.
 */
namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class OutStockInfo
    {
        public string Werks { get; set; }

        public string ProductType { get; set; }

        public decimal SOQty { get; set; }

        public decimal DeliveredQty { get; set; }

        public decimal ResidualQty { get; set; }

        public string Salesman { get; set; }

        public string CstCode { get; set; }

        public decimal ShipableQty { get; set; }

         public decimal SelectQty { get; set; }

    }
}
