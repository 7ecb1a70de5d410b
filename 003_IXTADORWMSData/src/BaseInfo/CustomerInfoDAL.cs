/*
 * Reads customer lookup data: the full UT_CstmInfo list and the distinct customer names found on
 * UT_SODetail lines. Both methods run an unfiltered query through the inherited db object, map
 * each row into an entity and pass exceptions to the caller unchanged.
 */
using System;
using System.Data;
using System.Collections.Generic;

using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class CustomerInfoDAL : BaseDAL
    {
        /// <summary>
        /// Returns every UT_CstmInfo row with no filter or sort, so the list order is whatever the
        /// server returns.
        /// </summary>
        public IList<CustomerInfo> Get()
        {
            List<CustomerInfo> list = new List<CustomerInfo>();
            const string sql = @"select RowID, CstmID, CstmName from UT_CstmInfo";
            try
            {
                using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    using(IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CustomerInfo itemInfo = new CustomerInfo();
                            itemInfo.RowID = ReaderHelper.GetValue<Guid>(reader, "RowID");
                            itemInfo.CstmID = ReaderHelper.GetValue<string>(reader, "CstmID");
                            itemInfo.CstmName = ReaderHelper.GetValue<string>(reader, "CstmName");
                            list.Add(itemInfo);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// Returns each distinct UT_SODetail.CustomerName in ascending order. Each name is wrapped
        /// in a CreateOrder with only CstName set, so the values can be passed to
        /// CreateOrderDAL.Get(string CstName).
        /// </summary>
        public IList<CreateOrder> GetCstName()
        {
            List<CreateOrder> list = new List<CreateOrder>();
            const string sql = @"select distinct CustomerName from UT_SODetail order by CustomerName";
            try
            {
                using (System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            CreateOrder order = new CreateOrder();
                            order.CstName = ReaderHelper.GetValue<string>(reader, "CustomerName");
                            list.Add(order);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return list;
        }
    }
}
