/*
 * Records purchase request lines in UT_CreatePR. Add writes one row per CreatePR item, and every
 * row shares the same sales order, item number, request order and user passed in alongside the
 * list.
 */
using IXTADOR.WMS.Entity.Basic;
using System.Collections.Generic;
using System;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class CreatePRDAL : BaseDAL
    {
        /// <summary>
        /// SalesOrder, ItemNo, PROrder and UserId are repeated on every inserted row. PrdType, Qty,
        /// Unit and PlanData come from each item's MATNR, MENGE, MEINS and LFDAT. Returns true when
        /// the summed affected rows reach lst.Count; an empty list inserts nothing and returns
        /// true.
        /// </summary>
        public bool Add(IList<CreatePR> lst, string SalesOrder, string ItemNo, string PROrder, string UserId)
        {
            int result = 0;
            string cmdText = @"insert into UT_CreatePR (RowID, SalesOrder,ItemNo, PROrder, PrdType, Qty, Unit, PlanData, UserId, CreateTime) 
                values (@RowID,@SalesOrder,@ItemNo,@PROrder,@PrdType,@Qty,@Unit,@PlanData,@UserId,@CreateTime)";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    //添加命令的输入参数
                    db.AddInParameter(cmd, "@RowID", System.Data.DbType.Guid);
                    db.AddInParameter(cmd, "@SalesOrder", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@ItemNo", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@PROrder", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@PrdType", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@Qty", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@Unit", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@PlanData", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@UserId", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@CreateTime", System.Data.DbType.DateTime);
                    //添加
                    foreach (CreatePR info in lst)
                    {
                        // Each row gets a new Guid key and the current time. Commands run one per
                        // item, with no transaction passed.
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@SalesOrder"].Value = SalesOrder;
                        cmd.Parameters["@ItemNo"].Value = ItemNo;
                        cmd.Parameters["@PROrder"].Value = PROrder;
                        cmd.Parameters["@PrdType"].Value = info.MATNR;
                        // MENGE goes through Convert.ToDecimal, so a value that cannot be
                        // converted throws, and the catch below rethrows it unchanged.
                        cmd.Parameters["@Qty"].Value = Convert.ToDecimal(info.MENGE);
                        cmd.Parameters["@Unit"].Value = info.MEINS;
                        cmd.Parameters["@PlanData"].Value = info.LFDAT;
                        cmd.Parameters["@UserId"].Value = UserId;
                        cmd.Parameters["@CreateTime"].Value = DateTime.Now;
                        result += db.ExecuteNonQuery(cmd);
                    }
                }
            }
            catch
            {
                throw;
            }
            // For example, two items that each insert one row give 2 >= 2, so the method returns
            // true.
            return result >= lst.Count;
        }
    }
}
