/*
 * Models a stock-out plan on three levels: the header with customer and delivery data, categories
 * linked to it by RecID, and per-product quantity lines linked to a category by CatID. Categories
 * and lines each carry an IsFinished flag; categories also record the stock-out bill, confirming
 * user and time, and lines record who prepared them and when. GoodPrepareWrapper is a flat row
 * joining a category name and product with a box, its confirm time, stock position and quantity.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Mgr
{
    public class StockOutPlan
    {
        public Guid RecID { get; set; }
        public string BillNo { get; set; }
        public string SaleOrderNo { get; set; }
        public string UserID { get; set; }
        public DateTime ModifyTime { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string Customer { get; set; }
        public string Contact { get; set; }
        public string PhoneNo { get; set; }
        public string Addr { get; set; }
        public string PlanRemark { get; set; }
        public bool RecStatus { get; set; }
        public string RecStatusStr
        {
            get {
                if (!RecStatus)
                    return "N";
                else
                    return "Y";
            }
        }
        /// <summary>
        /// Child categories; each StockOutPlanCat.RecID holds this plan's RecID.
        /// </summary>
        public IList<StockOutPlanCat> CatList { get; set; }
    }

    public class StockOutPlanCat
    {
        public Guid CatID { get; set; }
        public Guid RecID { get; set; }
        public string CatName { get; set; }
        public bool IsFinished { get; set; }
        public string StkOutBillNo { get; set; }
        public string StkOutConfirmUserID { get; set; }
        public DateTime StkOutTime { get; set; }
        public IList<StockOutPlanCatDetail> DetailList { get; set; }
    }

    public class StockOutPlanCatDetail
    {
        public Guid RowID { get; set; }
        public Guid CatID { get; set; }
        public string PrdCode { get; set; }
        public int Qty { get; set; }
        public string DtRemark { get; set; }
        public bool IsFinished { get; set; }
        /// <summary>
        /// Like RecStatusStr, maps false to "N" and true to "Y".
        /// </summary>
        public string IsFinishedStr
        {
            get {
                if (!IsFinished)
                    return "N";
                else
                    return "Y";
            }
        }
        public string PrepareUserID { get; set; }
        public DateTime PrepareTime { get; set; }
    }

    public class GoodPrepareWrapper
    {
        public string CatName { get; set; }
        public string PrdCode { get; set; }
        public string BoxNo { get; set; }
        public DateTime ConfirmTime { get; set; }
        public string CurrentStockPos { get; set; }
        public int Qty { get; set; }
    }
}
