/*
 * Keeps per-product stock totals in StockInventory and reads them back. Add applies a list of
 * quantity changes inside the caller's transaction. It creates a row for an unseen PrdCode, and
 * otherwise adds the signed Qty and BoxQty to the existing row, refusing a decrease larger than
 * the stored Qty. GetStkQty returns the current Qty for one product.
 */
using IXTADOR.WMS.Entity.Query.StockIn;
using IXTADOR.WMS.Entity.Query.StockOut;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.Query.StockIn
{
    public class StockInventoryDAL:BaseDAL
    {
        /// <summary>
        /// Returns false when any item affected no row. Example: with stored Qty 10 and an item of
        /// Qty -15, the check 10 &gt;= 15 fails, nothing changes, and the count stays short.
        /// Earlier items in the same call remain applied unless the caller rolls back.
        /// </summary>
        public bool Add(SqlTransaction trans, List<StockInventory> lst)
        {
            var result = 0;
            //存在时就累加，不能累加为负（就代表要报错）
            var sql = @"
if not exists(select 1 from StockInventory where PrdCode=@PrdCode)
insert StockInventory(PrdCode,Qty,BoxQty,Stock) values(@PrdCode,@Qty,@BoxQty,@Stock)
else if @Qty>=0
update StockInventory set Qty=Qty+@Qty,BoxQty=BoxQty+@BoxQty where PrdCode=@PrdCode
else update StockInventory set Qty=Qty+@Qty,BoxQty=BoxQty+@BoxQty where PrdCode=@PrdCode and Qty>=-@Qty";

            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    //执行相应的sql
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    //添加参数
                    db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString);
                    db.AddInParameter(cmd, "@Qty", DbType.Int32);
                    db.AddInParameter(cmd, "@BoxQty", DbType.Int32);
                    db.AddInParameter(cmd, "@Stock", DbType.AnsiString);
                    var objects = cmd.Parameters;
                    // The parameters are re-valued for each item, and items run in list order. Two
                    // items for the same new PrdCode therefore insert the row first and then add
                    // to it.
                    foreach (var obj in lst)
                    {
                        //添加参数
                        objects["@PrdCode"].Value = obj.PrdCode;
                        objects["@Qty"].Value = obj.Qty;
                        objects["@BoxQty"].Value = obj.BoxQty;
                        objects["@Stock"].Value = obj.Stock;
                        //执行
                        result += cmd.ExecuteNonQuery();
                    }
                }

            }
            catch
            {
                throw;
            }
            return result == lst.Count;
        }

        /// <summary>
        /// Returns the Qty of the first StockInventory row for prdCode, or 0 when there is none. An
        /// unknown product and a product with zero stock therefore give the same result.
        /// </summary>
        public int GetStkQty(string prdCode)
        {
            string sqlCmd = @"select * from StockInventory where PrdCode=@PrdCode";

            try
            {

                using (DbCommand cmd = db.GetSqlStringCommand(sqlCmd))
                {
                    db.AddInParameter(cmd, "@PrdCode", DbType.AnsiString, prdCode);


                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            return ReaderHelper.GetValue<int>(reader, "Qty");
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

        }
       
    }
}
