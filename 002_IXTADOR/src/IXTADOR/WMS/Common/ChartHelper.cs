/*
 * Declares an empty ChartHelper class in the WMS common namespace.
 */
using System.Windows.Forms;

namespace IXTADOR.WMS.Common
{
    public class ChartHelper
    {
         
    }
}
