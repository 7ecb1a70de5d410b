/*
 * One outbound delivery header. It has a selection flag for grid use, the delivery, sales-order
 * and customer fields, the creating user and time, and an outbound flag with a display label.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class OutStorage
    {
        public bool IsSelected { get; set; }

        public Guid RecID { get; set; }

        public string DeliveryOrder { get; set; }

        public string DeliveryItem { get; set; }

        public string CustomerName { get; set; }

        public string CstPrdType { get; set; }

        public string SalesOrder { get; set; }
                    
        public string SOItemNo { get; set; }

        public string Salesman { get; set; }

        public string Werks { get; set; }

        public string ProductType { get; set; }

        public string ShipCmd { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }

        public bool  OutStatus { get; set; }

        public string  OutStatusString
        {
            get
            {
                // Computed on every read: true reads 已出库 and false reads 未出库.
                if (OutStatus)
                    return "已出库";
                else
                    return "未出库";
            }
        }

        /// <summary>
        /// LstDetail has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public IList<OutStorageDetail> LstDetail { get; set; }
    }
}
