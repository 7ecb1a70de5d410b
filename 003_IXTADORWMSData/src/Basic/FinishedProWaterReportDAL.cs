/*
 * Builds the finished-goods aging report: each inventory bag lot whose product type has a warning
 * setting and whose warning date has passed, together with its order's salesman. One query does
 * the work by joining the settings in UT_FinishedProEarlyWarn to inventory detail and to
 * UT_CreateOrder, computing both deadline dates in SQL. Optional plant and product type filters
 * are appended to the query and bound as parameters. Each result row becomes one
 * FinishedProWaterReport.
 */
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class FinishedProWaterReportDAL : BaseDAL
    {
        /// <summary>
        /// 获取成品库龄
        /// </summary>
        /// <param name="Werks"></param>
        /// <param name="ProductType"></param>
        /// <returns></returns>
        public IList<FinishedProWaterReport> Get(string Werks, string ProductType)
        {
            List<FinishedProWaterReport> lst = new List<FinishedProWaterReport>();
            // OrderNo is the first 10 characters of BagLotNo, and a lot with no matching
            // UT_CreateOrder row is dropped by the inner join. Both dates are the stock CreateTime
            // plus the period in days. CONVERT(...,112) gives today as yyyymmdd text, which is
            // compared as midnight today. For example, with EarlyWarnTime 30, a lot created at
            // 10:00 gets an EarlyWarnDate 30 days later at 10:00, and it appears from the
            // following day onward.
            string sql = @"select a.Werks,a.ProductType,a.ProductName,a.EarlyWarnTime,a.SluggishTime,b.BagLotNo,b.Qty,b.Location,b.OrderNo,b.CreateTime,e.Salesman,
                DATEADD(DAY,a.EarlyWarnTime,b.CreateTime) as EarlyWarnDate,DATEADD(DAY,a.SluggishTime,b.CreateTime) as SluggishData from UT_FinishedProEarlyWarn as a 
                inner join (select LEFT(c.BagLotNo,10) as OrderNo,c.BagLotNo,c.Qty,c.Location,d.ProductType,c.CreateTime from EndProductInventoryDetail as c 
                inner join EndProductInventory as d on c.MaterialID=d.MaterialID) as b on a.ProductType=b.ProductType 
                inner join UT_CreateOrder as e on b.OrderNo=e.OrderNo where  DATEADD(DAY,a.EarlyWarnTime,b.CreateTime)<=CONVERT (nvarchar(12),GETDATE(),112)";
            // These filters follow a WHERE clause that already has a condition, so each is
            // appended with " and ". The flags are reused below to add only the parameters the
            // text refers to.
            bool result1 = !string.IsNullOrEmpty(Werks);
            if (result1)
            {
                sql += " and a.Werks=@Werks";
            }
            bool result2 = !string.IsNullOrEmpty(ProductType);
            if (result2)
            {
                sql += " and a.ProductType=@ProductType";
            }
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    if (result1)
                    {
                        db.AddInParameter(dbCommand, "@Werks", DbType.String, Werks);
                    }
                    if (result2)
                    {
                        db.AddInParameter(dbCommand, "@ProductType", DbType.String, ProductType);
                    }
                    // Rows are mapped by column name. SluggishData is the alias given in the
                    // select list, and it must stay identical to the name read here.
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            FinishedProWaterReport obj = new FinishedProWaterReport();
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.ProductType = ReaderHelper.GetValue<string>(dataReader, "ProductType");
                            obj.ProductName = ReaderHelper.GetValue<string>(dataReader, "ProductName");
                            obj.EarlyWarnTime = ReaderHelper.GetValue<int>(dataReader, "EarlyWarnTime");
                            obj.SluggishTime = ReaderHelper.GetValue<int>(dataReader, "SluggishTime");
                            obj.BagLotNo = ReaderHelper.GetValue<string>(dataReader, "BagLotNo");
                            obj.Qty = ReaderHelper.GetValue<int>(dataReader, "Qty");
                            obj.Location = ReaderHelper.GetValue<string>(dataReader, "Location");
                            obj.OrderNo = ReaderHelper.GetValue<string>(dataReader, "OrderNo");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(dataReader, "CreateTime");
                            obj.Salesman = ReaderHelper.GetValue<string>(dataReader, "Salesman");
                            obj.EarlyWarnDate = ReaderHelper.GetValue<DateTime>(dataReader, "EarlyWarnDate");
                            obj.SluggishData = ReaderHelper.GetValue<DateTime>(dataReader, "SluggishData");
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // An empty list is returned when no lot has reached its warning date.
            return lst;
        }
    }
}
