/*
 * Holds a supplier as two strings, LIFNR and LIFNR_NAME.
 */
namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class Supplier
    {
        public string LIFNR { get; set; }

        public string LIFNR_NAME { get; set; }
    }
}
