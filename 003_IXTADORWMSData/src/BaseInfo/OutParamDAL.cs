/*
 * Stores and looks up rows in UT_OutParam, where each row is keyed by plant (Werks), customer
 * code, product type, sales order and item number. Each row holds minimum and maximum decimal
 * bounds for CCT, IF, IV, WLD, VF, Ra and R9, plus a CIE string. Add runs inside a transaction
 * that the caller owns. Get opens its own command through the inherited db helper and returns one
 * row's bounds.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class OutParamDAL : BaseDAL
    {
        /// <summary>
        /// Inserts one row on the connection and transaction that trans carries, so the row is
        /// committed or rolled back together with the caller's other work. RowID is a new Guid on
        /// every call, so calling Add twice with the same keys stores two rows instead of replacing
        /// one. CreateTime is taken from the application's clock, not the database server's.
        /// Returns true when a row was inserted.
        /// </summary>
        public bool Add(SqlTransaction trans, OutParam pra)
        {
            string cmdText = @"insert into UT_OutParam (RowID, SalesOrder, ItemNo, OrderNo, ProductType, CstCode, Werks, MinCCT, MaxCCT, MinIF, MaxIF, MinIV, MaxIV, MinWLD, MaxWLD, MinVF, MaxVF, MinRa, MaxRa, MinR9, MaxR9, CIE, UserId, CreateTime) 
                values (@RowID,@SalesOrder,@ItemNo,@OrderNo,@ProductType,@CstCode,@Werks,@MinCCT,@MaxCCT,@MinIF,@MaxIF,@MinIV,@MaxIV,@MinWLD,@MaxWLD,@MinVF,@MaxVF,@MinRa,@MaxRa,@MinR9,@MaxR9,@CIE,@UserId,@CreateTime)";
            try
            {
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(cmd, "@SalesOrder", DbType.String, pra.SalesOrder);
                    db.AddInParameter(cmd, "@ItemNo", DbType.String, pra.ItemNo);
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, pra.OrderNo);
                    db.AddInParameter(cmd, "@ProductType", DbType.String, pra.ProductType);
                    db.AddInParameter(cmd, "@CstCode", DbType.String, pra.CstCode);
                    db.AddInParameter(cmd, "@Werks", DbType.String, pra.Werks);
                    db.AddInParameter(cmd, "@MinCCT", DbType.Decimal, pra.MinCCT);
                    db.AddInParameter(cmd, "@MaxCCT", DbType.Decimal, pra.MaxCCT);
                    db.AddInParameter(cmd, "@MinIF", DbType.Decimal, pra.MinIF);
                    db.AddInParameter(cmd, "@MaxIF", DbType.Decimal, pra.MaxIF);
                    db.AddInParameter(cmd, "@MinIV", DbType.Decimal, pra.MinIV);
                    db.AddInParameter(cmd, "@MaxIV", DbType.Decimal, pra.MaxIV);
                    db.AddInParameter(cmd, "@MinWLD", DbType.Decimal, pra.MinWLD);
                    db.AddInParameter(cmd, "@MaxWLD", DbType.Decimal, pra.MaxWLD);
                    db.AddInParameter(cmd, "@MinVF", DbType.Decimal, pra.MinVF);
                    db.AddInParameter(cmd, "@MaxVF", DbType.Decimal, pra.MaxVF);
                    db.AddInParameter(cmd, "@MinRa", DbType.Decimal, pra.MinRa);
                    db.AddInParameter(cmd, "@MaxRa", DbType.Decimal, pra.MaxRa);
                    db.AddInParameter(cmd, "@MinR9", DbType.Decimal, pra.MinR9);
                    db.AddInParameter(cmd, "@MaxR9", DbType.Decimal, pra.MaxR9);
                    db.AddInParameter(cmd, "@CIE", DbType.String, pra.CIE);
                    db.AddInParameter(cmd, "@UserId", DbType.String, pra.UserId);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, DateTime.Now);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Looks up bounds by all five keys; the parameters are bound by name, so their order here
        /// does not matter. If no row matches, a new OutParam with default values is returned,
        /// never null. If several rows match, only the first one read is used, and with no ORDER BY
        /// which row that is depends on the database. The key fields themselves are not copied onto
        /// the result.
        /// </summary>
        public OutParam Get(string Werks, string CstCode, string ProductType, string SalesOrder, string ItemNo)
        {
            OutParam obj = new OutParam();
            string cmdText = @"select MinCCT, MaxCCT, MinIF, MaxIF, MinIV, MaxIV, MinWLD, MaxWLD, MinVF, MaxVF, MinRa, MaxRa, MinR9, MaxR9, CIE from UT_OutParam 
                where SalesOrder=@SalesOrder and ItemNo=@ItemNo and Werks=@Werks and ProductType=@ProductType and CstCode=@CstCode";
            try
            {
                using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(dbCmd, "@SalesOrder", DbType.String, SalesOrder);
                    db.AddInParameter(dbCmd, "@ItemNo", DbType.String, ItemNo);
                    db.AddInParameter(dbCmd, "@Werks", DbType.String, Werks);
                    db.AddInParameter(dbCmd, "@ProductType", DbType.String, ProductType);
                    db.AddInParameter(dbCmd, "@CstCode", DbType.String, CstCode);
                    using (IDataReader read = db.ExecuteReader(dbCmd))
                    {
                        if (read.Read())
                        {
                            obj.MinCCT = ReaderHelper.GetValue<decimal>(read, "MinCCT");
                            obj.MaxCCT = ReaderHelper.GetValue<decimal>(read, "MaxCCT");
                            obj.MinIF = ReaderHelper.GetValue<decimal>(read, "MinIF");
                            obj.MaxIF = ReaderHelper.GetValue<decimal>(read, "MaxIF");
                            obj.MinIV = ReaderHelper.GetValue<decimal>(read, "MinIV");
                            obj.MaxIV = ReaderHelper.GetValue<decimal>(read, "MaxIV");
                            obj.MinWLD = ReaderHelper.GetValue<decimal>(read, "MinWLD");
                            obj.MaxWLD = ReaderHelper.GetValue<decimal>(read, "MaxWLD");
                            obj.MinVF = ReaderHelper.GetValue<decimal>(read, "MinVF");
                            obj.MaxVF = ReaderHelper.GetValue<decimal>(read, "MaxVF");
                            obj.MinRa = ReaderHelper.GetValue<decimal>(read, "MinRa");
                            obj.MaxRa = ReaderHelper.GetValue<decimal>(read, "MaxRa");
                            obj.MinR9 = ReaderHelper.GetValue<decimal>(read, "MinR9");
                            obj.MaxR9 = ReaderHelper.GetValue<decimal>(read, "MaxR9");
                            obj.CIE = ReaderHelper.GetValue<string>(read, "CIE");
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return obj;
        }
    }
}
