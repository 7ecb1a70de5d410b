/*
 * An empty class with no members, so its instances carry no data.
 */
namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class CustomerFile
    {
    }
}
