/*
 * Packing data for one bag tag: an order, bin and quantity, plus string-valued fields with ds
 * prefixes.
 */
using System;

namespace VELVIREX.MES.ClrDataSvc.Entity.Pkg 
{
    public class BagTagBoxUpInfo
    {
        public string BagTagNo { get; set; }
        /// <summary>
        /// A string, not a bool, so it holds whatever text the source supplies.
        /// </summary>
        public string HadBoxUp { get; set; }
        public Guid OrderID { get; set; }

        public int Bin { get; set; }
        public int Qty {get;set;}

        public string dsRA {get;set;}
        public string dsIF {get;set;}

        public string dsVF {get;set;}
        public string dsWLD {get;set;}
        public string dsCODE {get;set;}

        /// <summary>
        /// 发光强度
        /// </summary>
        public string dsIV {get;set;}

        /// <summary>
        /// 色温
        /// </summary>
        public string dsCCT {get;set;}
    }
}
