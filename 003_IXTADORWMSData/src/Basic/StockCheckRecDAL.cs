/*
 * Records stock counts as a header row in UT_StockCheckRec and detail rows in
 * UT_StockCheckDetailRec, linked through ChkRowID. Add and AddDetail run on a caller-supplied
 * SqlTransaction and its open connection, and neither commits nor rolls back, so the caller begins
 * the transaction, passes the header's RowID to AddDetail as ChkRowID, and finishes the
 * transaction. Get and GetDetail read through the inherited db, outside any transaction.
 */
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.Basic
{
    public class StockCheckRecDAL : BaseDAL
    {
        /// <summary>
        /// 新增主表数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(SqlTransaction trans, StockCheckRec obj)
        {
            // Unlike the other inserts in these classes, RowID is taken from obj instead of being
            // generated, so the caller knows the id to pass to AddDetail. CreateTime comes from
            // the database server's GETDATE().
            string sql = @"insert into UT_StockCheckRec (RowID, StockChkNo,UserID, CreateTime) values (@RowID,@StockChkNo,@UserID,GETDATE())";
            try
            {
                // The command is created on the transaction's connection and enlisted explicitly.
                // SqlClient refuses to execute a command on a connection with a pending local
                // transaction unless cmd.Transaction is set. db.AddInParameter is used here only
                // to attach parameters to this SqlCommand.
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);
                    db.AddInParameter(cmd, "@StockChkNo", DbType.String, obj.StockChkNo);
                    db.AddInParameter(cmd, "@UserID", DbType.String, obj.UserID);
                    // The method returns true when the header row was inserted. A failure throws
                    // and leaves rollback to the caller.
                    return cmd.ExecuteNonQuery() > 0;
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 新增盘库明细
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="ChkRowID"></param>
        /// <returns></returns>
        public bool AddDetail(SqlTransaction trans, IList<StockCheckDetailRec> lst, Guid ChkRowID)
        {
            int result = 0;
            string sql = @"insert into UT_StockCheckDetailRec (RowID, ChkRowID, ProductType, ProductName, Werks, Stock, StockRemark, Qty) 
                values (@RowID,@ChkRowID,@ProductType,@ProductName,@Werks,@Stock,@StockRemark,@Qty)";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    // The parameters are declared once without values and reassigned for each
                    // item, so a single command is executed once per detail row.
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    db.AddInParameter(cmd, "@ChkRowID", DbType.Guid);
                    db.AddInParameter(cmd, "@ProductType", DbType.String);
                    db.AddInParameter(cmd, "@ProductName", DbType.String);
                    db.AddInParameter(cmd, "@Werks", DbType.String);
                    db.AddInParameter(cmd, "@Stock", DbType.String);
                    db.AddInParameter(cmd, "@StockRemark", DbType.String);
                    db.AddInParameter(cmd, "@Qty", DbType.Decimal);
                    foreach (StockCheckDetailRec obj in lst)
                    {
                        cmd.Parameters["@RowID"].Value = obj.RowID;
                        cmd.Parameters["@ChkRowID"].Value = ChkRowID;
                        // Null strings are replaced with DBNull.Value because SqlClient does not
                        // send a parameter whose Value is null, and the insert would fail for a
                        // missing parameter.
                        cmd.Parameters["@ProductType"].Value = (object)obj.ProductType ?? DBNull.Value;
                        cmd.Parameters["@ProductName"].Value = (object)obj.ProductName ?? DBNull.Value;
                        cmd.Parameters["@Werks"].Value = (object)obj.Werks ?? DBNull.Value;
                        cmd.Parameters["@Stock"].Value = (object)obj.Stock ?? DBNull.Value;
                        cmd.Parameters["@StockRemark"].Value = (object)obj.StockRemark ?? DBNull.Value;
                        cmd.Parameters["@Qty"].Value = obj.Qty;
                        // result accumulates the rows affected across all executions.
                        result += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            // For example, three items that each insert one row give 3 >= 3, so the method returns
            // true. An empty list gives 0 >= 0, also true. A failing insert throws partway
            // through, leaving earlier rows in the caller's transaction.
            return result >= lst.Count;
        }

        /// <summary>
        /// Returns count headers, optionally filtered by StockChkNo, with the user's name from
        /// T_User. A null or empty number returns every header, and headers whose UserID has no
        /// user are dropped by the inner join.
        /// </summary>
        public IList<StockCheckRec> Get(string StockChkNo)
        {
            IList<StockCheckRec> lst = new List<StockCheckRec>();
            string sql = @"select a.RowID, a.StockChkNo,b.UserName,a.CreateTime from UT_StockCheckRec as a inner join T_User as b on a.UserID=b.UserID where 1=1";
            bool result = !string.IsNullOrEmpty(StockChkNo);
            if (result)
            {
                sql += " and StockChkNo=@StockChkNo";
            }
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    if (result)
                    {
                        db.AddInParameter(dbCommand, "@StockChkNo", DbType.String, StockChkNo);
                    }
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            StockCheckRec obj = new StockCheckRec();
                            obj.RowID = ReaderHelper.GetValue<Guid>(dataReader, "RowID");
                            obj.StockChkNo = ReaderHelper.GetValue<string>(dataReader, "StockChkNo");
                            obj.UserName = ReaderHelper.GetValue<string>(dataReader, "UserName");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(dataReader, "CreateTime");
                            lst.Add(obj);
                        }
                    }
                }

            }
            catch
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Returns the detail rows of the header whose RowID is given. RowID and ChkRowID are not
        /// selected, so they keep their default values on the returned objects. An unknown id gives
        /// an empty list.
        /// </summary>
        public IList<StockCheckDetailRec> GetDetail(Guid ChkRowID)
        {
            IList<StockCheckDetailRec> lst = new List<StockCheckDetailRec>();
            string sql = @"select ProductType, ProductName, Werks, Stock, StockRemark, Qty from UT_StockCheckDetailRec where ChkRowID=@ChkRowID";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "ChkRowID", DbType.Guid, ChkRowID);
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            StockCheckDetailRec obj = new StockCheckDetailRec();
                            obj.ProductType = ReaderHelper.GetValue<string>(dataReader, "ProductType");
                            obj.ProductName = ReaderHelper.GetValue<string>(dataReader, "ProductName");
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.Stock = ReaderHelper.GetValue<string>(dataReader, "Stock");
                            obj.StockRemark = ReaderHelper.GetValue<string>(dataReader, "StockRemark");
                            obj.Qty = ReaderHelper.GetValue<decimal>(dataReader, "Qty");
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return lst;
        }
    }
}
