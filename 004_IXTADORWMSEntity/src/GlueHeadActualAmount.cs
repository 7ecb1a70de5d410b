/*
 * Records one measured glue-head weight against a model and an order number, with the user and
 * time of the last change.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    //胶头实际用量
    public class GlueHeadActualAmount
    {
        public Guid RecID { get; set; }

        public string ModelNo { get; set; }

        public string OrderNo { get; set; }

        //胶头大小
        public Decimal Weight { get; set; }

        public string UserID { get; set; }

        public DateTime ModifyTime { get; set; }
    }
}
