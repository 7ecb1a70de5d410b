/*
 * Pairs a Werks code string with a Remark string.
 */
namespace IXTADOR.WMS.Entity.Basic
{
    public class WerksRec
    {
        public string Werks { get; set; }

        public string Remark { get; set; }
    }
}
