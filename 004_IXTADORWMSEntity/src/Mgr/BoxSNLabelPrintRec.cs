/*
 * Plain record pairing an SN and Model with the UserID and BizTime of the action.
 */
using System;

namespace IXTADOR.WMS.Entity.Mgr
{
    public class BoxSNLabelPrintRec
    {
        public string SN { get; set; }
        public string Model { get; set; }
        public string UserID { get; set; }
        public DateTime BizTime { get; set; }
    }
}
