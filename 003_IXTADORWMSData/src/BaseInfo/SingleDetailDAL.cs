/*
 * Persists and reads the detail items of a standard process, which are rows in UT_SingleDetail
 * keyed by SingleID, and reads its version rows in UT_SingleVer. Add writes a list of items inside
 * a transaction the caller owns, reusing one parameterized command for every row. The read methods
 * each open their own command through the inherited db, map every row into new entity objects and
 * return an empty list when nothing matches. Get has two forms: one takes the SingleID directly,
 * and the other resolves it from UT_SingleInfo by plant, product type and customer code. The
 * second form does not select AvgValue or Remark, so those stay at the entity's defaults.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;

namespace IXTADOR.WMS.Data.BaseInfo
{
    /// <summary>
    /// 标准工序详情数据操作类
    /// </summary>
    public class SingleDetailDAL : BaseDAL
    {
        /// <summary>
        /// 标准工序 标准项新增，需带入事务对象
        /// </summary>
        /// <param name="lst">标准项明细</param>
        /// <param name="SingleID">标准项ID</param>
        /// <returns></returns>
        public bool Add(DbTransaction trans, IList<SingleDetail> lst, Guid SingleID)
        {
            // The command is created on trans.Connection and bound to trans, so the inserts commit
            // or roll back together with the caller's other work. The caller must open the
            // transaction and later call Commit or Rollback, since this method does neither.
            string cmdText = @"insert into UT_SingleDetail (RowID, SingleID, ParaName, MinValue, MaxValue,AvgValue, StdCode, Qty,Remark) 
                values (@RowID,@SingleID,@ParaName,@MinValue,@MaxValue,@AvgValue,@StdCode,@Qty,@Remark)";
            try
            {
                int iTemp = 0;
                using (var cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    // Parameters are declared once without values and refilled for each item, so
                    // one command object serves the whole loop.
                    db.AddInParameter(cmd, "@RowID", System.Data.DbType.Guid);
                    db.AddInParameter(cmd, "@SingleID", System.Data.DbType.Guid);
                    db.AddInParameter(cmd, "@ParaName", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@MinValue", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@MaxValue", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@AvgValue", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@StdCode", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@Qty", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@Remark", System.Data.DbType.String);

                    foreach (var item in lst)
                    {
                        // Every row gets a fresh RowID, while all rows share the SingleID
                        // argument.
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@SingleID"].Value = SingleID;
                        cmd.Parameters["@ParaName"].Value = item.ParaName;
                        cmd.Parameters["@MinValue"].Value = item.MinValue;
                        cmd.Parameters["@MaxValue"].Value = item.MaxValue;
                        cmd.Parameters["@AvgValue"].Value = item.AvgValue;
                        // A null StdCode or Remark is stored as an empty string rather than NULL.
                        cmd.Parameters["@StdCode"].Value = item.StdCode == null ? "" : item.StdCode;
                        cmd.Parameters["@Qty"].Value = item.Qty;
                        cmd.Parameters["@Remark"].Value = item.Remark == null ? "" : item.Remark;
                        // ExecuteNonQuery returns the number of rows affected, which is 1 for each
                        // insert that succeeds.
                        iTemp += cmd.ExecuteNonQuery();
                    }
                    // The result compares the affected-row total with the item count: three items
                    // that each insert one row give 3 == 3, so true. An empty list runs no insert
                    // and returns true. An exception from any insert propagates, leaving the rows
                    // already inserted to the caller's rollback.
                    return iTemp == lst.Count;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 按工艺流程、设备、产品料号，获取标准工序标准项信息
        /// </summary>
        /// <param name="SingleID">工艺流程、设备、产品料号</param>
        /// <returns></returns>
        public IList<SingleDetail> Get(Guid SingleID)
        {
            IList<SingleDetail> lst = new List<SingleDetail>();
            // There is no ORDER BY, so items come back in whatever order the database returns
            // them.
            string cmdText = @"select RowID, SingleID, ParaName, MinValue, MaxValue,AvgValue, StdCode, Qty,Remark from UT_SingleDetail where SingleID=@SingleID";
            try
            {
                using (var cmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(cmd, "@SingleID", System.Data.DbType.Guid, SingleID);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SingleDetail detail = new SingleDetail();
                            detail.RowID = Data.ReaderHelper.GetValue<Guid>(reader, "RowID");
                            detail.SingleID = Data.ReaderHelper.GetValue<Guid>(reader, "SingleID");
                            detail.ParaName = Data.ReaderHelper.GetValue<string>(reader, "ParaName");
                            detail.MinValue = Data.ReaderHelper.GetValue<decimal>(reader, "MinValue");
                            detail.MaxValue = Data.ReaderHelper.GetValue<decimal>(reader, "MaxValue");
                            detail.AvgValue = Data.ReaderHelper.GetValue<decimal>(reader, "AvgValue");
                            detail.StdCode = Data.ReaderHelper.GetValue<string>(reader, "StdCode");
                            detail.Qty = Data.ReaderHelper.GetValue<decimal>(reader, "Qty");
                            detail.Remark = Data.ReaderHelper.GetValue<string>(reader, "Remark");
                            lst.Add(detail);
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
        /// 按工艺流程、设备、产品料号，获取标准工序标准项信息
        /// </summary>
        /// <param name="Werks">工厂</param>
        /// <param name="ProductType">产品料号ID</param>
        /// <param name="CstCode">客户料号</param>
        /// <returns></returns>
        public IList<SingleDetail> Get(String Werks, String ProductType, String CstCode)
        {
            IList<SingleDetail> lst = new List<SingleDetail>();
            // The subquery must find at most one UT_SingleInfo row for the given plant, product
            // type and customer code. With no match, SingleID is compared to NULL and no items
            // come back. With more than one match, SQL Server raises an error, because = needs a
            // single value.
            string cmdText = @"select RowID, SingleID, ParaName, MinValue, MaxValue, StdCode, Qty from UT_SingleDetail 
                where SingleID=(select RowID from UT_SingleInfo where Werks=@Werks and ProductType=@ProductType and CstCode=@CstCode)";
            try
            {
                using (var cmd = db.GetSqlStringCommand(cmdText))
                {
                    // The parameters are added in a different order from their appearance in the
                    // SQL text, which is fine because they bind by name.
                    db.AddInParameter(cmd, "@ProductType", System.Data.DbType.String, ProductType);
                    db.AddInParameter(cmd, "@CstCode", System.Data.DbType.String, CstCode);
                    db.AddInParameter(cmd, "@Werks", System.Data.DbType.String, Werks);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SingleDetail detail = new SingleDetail();
                            detail.RowID = Data.ReaderHelper.GetValue<Guid>(reader, "RowID");
                            detail.SingleID = Data.ReaderHelper.GetValue<Guid>(reader, "SingleID");
                            detail.ParaName = Data.ReaderHelper.GetValue<string>(reader, "ParaName");
                            detail.MinValue = Data.ReaderHelper.GetValue<decimal>(reader, "MinValue");
                            detail.MaxValue = Data.ReaderHelper.GetValue<decimal>(reader, "MaxValue");
                            detail.StdCode = Data.ReaderHelper.GetValue<string>(reader, "StdCode");
                            detail.Qty = Data.ReaderHelper.GetValue<decimal>(reader, "Qty");
                            lst.Add(detail);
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
        /// 查询标准工序前置表 
        /// </summary>
        /// <param name="SingleID"></param>
        /// <returns></returns>
        public IList<SingleVer> GetVer(Guid SingleID)
        {
            IList<SingleVer> lst = new List<SingleVer>();
            // Returns every version row linked to SingleID. ProductType, CustomerID, CstCode and
            // ProVersion are all read as strings.
            string cmdText = @"select RowID, SingleID, ProductType, CustomerID, CstCode, ProVersion from UT_SingleVer where SingleID=@SingleID";
            try
            {
                using (var cmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(cmd, "@SingleID", System.Data.DbType.Guid, SingleID);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SingleVer detail = new SingleVer();
                            detail.RowID = Data.ReaderHelper.GetValue<Guid>(reader, "RowID");
                            detail.SingleID = Data.ReaderHelper.GetValue<Guid>(reader, "SingleID");
                            detail.ProductType = Data.ReaderHelper.GetValue<string>(reader, "ProductType");
                            detail.CustomerID = Data.ReaderHelper.GetValue<string>(reader, "CustomerID");
                            detail.CstCode = Data.ReaderHelper.GetValue<string>(reader, "CstCode");
                            detail.ProVersion = Data.ReaderHelper.GetValue<string>(reader, "ProVersion");
                            lst.Add(detail);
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
