/*
 * Reads and writes product standard records in the PrdStdInfo table for the warehouse screens,
 * turning each reader row into a PrdStdInfo entity and each entity back into SQL parameters. The
 * three list queries share one pattern: an optional filter adds both an AND clause to the SQL text
 * and its matching parameter, so an empty or null argument drops that filter and returns every
 * qualifying row. The single-row lookup, insert, update, status, audit and delete methods each
 * build their own command and report success as "at least one row affected". Audit and unaudit
 * write opposite sets of columns, so whichever ran last decides which audit fields hold values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Windows.Forms;

namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 产品标准信息数据访问
    /// </summary>
    public class PrdStdInfoDAL : BaseDAL
    {
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="prdCode">产品编码(查询条件)</param>
        /// <returns>返回数据表</returns>
        public IList<PrdStdInfo> Get(string prdCode)
        {
            List<PrdStdInfo> ls = new List<PrdStdInfo>();
            // An empty or null prdCode leaves sWhere empty, so the query has no product filter and
            // lists every product; otherwise the clause refers to @prdCode, which is added below
            // under the same test.
            string sWhere = string.IsNullOrEmpty(prdCode) ? string.Empty : " AND (A.PrdCode = @prdCode)";
            // The left joins from the product through PBOM and PBOMDetail to Material and MtrPrice
            // give one output row per material line and price row, so one product can appear
            // several times. The WHERE conditions on C and E keep products with no BOM at all, or
            // with an enabled BOM whose material rows have MaterialType 'Material'. Currency comes
            // from Customer matched on the short name SName.
            string sql = string.Format(@"
SELECT A.PrdCode,ModelName,PrdName,A.SName,Pallet,Profile,Gate,A.Color,ModelingPrice,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,A.UserID,A.ModifyTime,
            A.IsAudit,A.AuditTime,A.AuditUserID,B.Price,E.MaterialType,E.MtrName,E.Color AS MtrColor,F.Price AS MtrPrice,H.Currency
			from dbo.PrdStdInfo AS A Left JOIN MD.PrdPrice AS B ON B.PrdCode=A.PrdCode 
			LEFT join MD.PBOM AS C ON C.PrdCode=A.PrdCode LEFT join 
			MD.PBOMDetail as D on D.BID=C.BID left JOIN MD.Material 
			AS E ON E.MtrID=D.MtrID  left JOIN 
			MD.MtrPrice AS F ON F.MtrID=D.MtrID LEFT JOIN MD.Customer AS h ON h.SName=A.SName
			where (C.IsAble=1 or c.IsAble is null )AND (E.MaterialType ='Material' OR E.MaterialType IS NULL)	{0}
			order by A.ModifyTime desc ", sWhere);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // The parameter is added only when the clause was put into the SQL; a clause
                // without its parameter would fail at execution as an undeclared variable.
                if (!string.IsNullOrEmpty(prdCode))
                    db.AddInParameter(dbCommand, "@prdCode", System.Data.DbType.String, prdCode);

                // The reader stays open only inside this block; every row is copied into a new
                // entity before the reader and command are disposed, so the returned list does not
                // depend on either.
                using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                {
                    while (dataReader.Read())
                    {
                        // Each row gets its own entity, so duplicate product rows from the
                        // material joins become separate list entries.
                        PrdStdInfo priceInfo = new PrdStdInfo();
                        priceInfo.PrdCode = ReaderHelper.GetValue<string>(dataReader, "PrdCode");
                        priceInfo.ModelName = ReaderHelper.GetValue<string>(dataReader, "ModelName");
                        priceInfo.PrdName = ReaderHelper.GetValue<string>(dataReader, "PrdName");
                        priceInfo.SName = ReaderHelper.GetValue<string>(dataReader, "SName");
                        priceInfo.Pallet = ReaderHelper.GetValue<string>(dataReader, "Pallet");
                        priceInfo.Profile = ReaderHelper.GetValue<string>(dataReader, "Profile");
                        priceInfo.Gate = ReaderHelper.GetValue<string>(dataReader, "Gate");
                        priceInfo.Access = ReaderHelper.GetValue<string>(dataReader, "Access");
                        priceInfo.Spec = ReaderHelper.GetValue<string>(dataReader, "Spec");
                        priceInfo.BoxModel = ReaderHelper.GetValue<string>(dataReader, "BoxModel");
                        priceInfo.FormingMachineTons = ReaderHelper.GetValue<decimal>(dataReader, "FormingMachineTons");
                        priceInfo.PrdPriceWeight = ReaderHelper.GetValue<decimal>(dataReader, "PrdPriceWeight");
                        priceInfo.RunnerQuoteWeight = ReaderHelper.GetValue<decimal>(dataReader, "RunnerQuoteWeight");
                        priceInfo.FormingPriceCycle = ReaderHelper.GetValue<string>(dataReader, "FormingPriceCycle");
                        priceInfo.RecyclingRatio = ReaderHelper.GetValue<decimal>(dataReader, "RecyclingRatio");
                        priceInfo.PackagingMaterialPrice = ReaderHelper.GetValue<decimal>(dataReader, "PackagingMaterialPrice");
                        priceInfo.BoxStdQty = ReaderHelper.GetValue<decimal>(dataReader, "BoxStdQty");
                        priceInfo.LowStkQty = ReaderHelper.GetValue<decimal>(dataReader, "LowStkQty");
                        priceInfo.HighStkQty = ReaderHelper.GetValue<decimal>(dataReader, "HighStkQty");
                        priceInfo.StkExpiredDay
                            = ReaderHelper.GetValue<decimal>(dataReader, "StkExpiredDay");
                        priceInfo.UserID = ReaderHelper.GetValue<string>(dataReader, "UserID");
                        priceInfo.ModifyTime = ReaderHelper.GetValue<DateTime>(dataReader, "ModifyTime");
                        priceInfo.RecStatus = ReaderHelper.GetValue<bool>(dataReader, "RecStatus");
                        priceInfo.IsAudit = ReaderHelper.GetValue<bool>(dataReader, "IsAudit");
                        priceInfo.AuditTime = ReaderHelper.GetValue<DateTime>(dataReader, "AuditTime");
                        priceInfo.AuditUserID = ReaderHelper.GetValue<string>(dataReader, "AuditUserID");
                        // Price comes from the left-joined PrdPrice row and MtrName, MtrColor and
                        // MtrPrice from the material joins; these columns can be NULL when no
                        // matching row exists, and what ReaderHelper returns then is decided by
                        // that helper.
                        priceInfo.Price = ReaderHelper.GetValue<decimal>(dataReader, "Price");
                        
                        priceInfo.MtrName = ReaderHelper.GetValue<string>(dataReader, "MtrName");
                        priceInfo.MtrColor = ReaderHelper.GetValue<string>(dataReader, "MtrColor");
                        priceInfo.MtrPrice = ReaderHelper.GetValue<decimal>(dataReader, "MtrPrice");
                        // Color is the product's own A.Color; the material colour is read through
                        // its alias MtrColor above, so the two cannot be confused.
                        priceInfo.Color = ReaderHelper.GetValue<string>(dataReader, "Color");
                        priceInfo.ModelingPrice = ReaderHelper.GetValue<decimal>(dataReader, "ModelingPrice");
                        priceInfo.Currency = ReaderHelper.GetValue<string>(dataReader, "Currency");
                        ls.Add(priceInfo);
                    }
                }
            }
                          
            // A query with no matching rows returns an empty list, not null.
            return ls;
        }

        /// <summary>
        /// 获取已审核的列表
        /// </summary>
        /// <param name="prdCode">产品编码(查询条件)</param>
        /// <param name="sName">客户简称(查询条件)</param>
        /// <returns></returns>
        public IList<PrdStdInfo> GetA(string prdCode, string sName = null)
        {
            // Unlike Get and GetQ, this query has no BOM joins, so it lists products alone, with
            // their price and customer currency.
            List<PrdStdInfo> ls = new List<PrdStdInfo>();
            // Each filter is chosen on its own: for prdCode "P1" and an empty sName the query ends
            // with " AND (A.PrdCode = @prdCode) " and only @prdCode is added.
            string prd = string.IsNullOrEmpty(prdCode) ? string.Empty : " AND (A.PrdCode = @prdCode)";
            // sName defaults to null, so a caller passing only prdCode gets no customer filter.
            string name = string.IsNullOrEmpty(sName) ? string.Empty : " AND (A.SName = @sName)";
            // IsAudit = 1 is fixed in the WHERE clause, so only audited rows are ever returned,
            // whatever the filters; {0} and {1} hold the optional product and customer clauses.
            string sql = string.Format(@"
            SELECT A.PrdCode,ModelName,PrdName,A.SName,Pallet,Profile,Gate,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,A.UserID,A.ModifyTime,
            A.IsAudit,A.AuditTime,A.AuditUserID,B.Price,C.Currency
            FROM PrdStdInfo A
            LEFT JOIN MD.PrdPrice AS B ON A.PrdCode=b.PrdCode left JOIN MD.Customer AS C
			ON C.SName=A.SName
            WHERE (A.IsAudit = 1) {0} {1}
            ORDER BY ModifyTime DESC", prd, name);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // Each parameter is added under the same test that put its clause into the SQL
                // text, keeping text and parameters in step.
                if (!string.IsNullOrEmpty(prdCode))
                    db.AddInParameter(dbCommand, "@prdCode", System.Data.DbType.String, prdCode);
                if (!string.IsNullOrEmpty(sName))
                    db.AddInParameter(dbCommand, "@sName", System.Data.DbType.String, sName);

                using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                {
                    while (dataReader.Read())
                    {
                        // Only the product columns, price and currency are filled here; the
                        // material and colour fields stay at the entity's defaults because this
                        // query does not select them.
                        PrdStdInfo priceInfo = new PrdStdInfo();
                        priceInfo.PrdCode = ReaderHelper.GetValue<string>(dataReader, "PrdCode");
                        priceInfo.ModelName = ReaderHelper.GetValue<string>(dataReader, "ModelName");
                        priceInfo.PrdName = ReaderHelper.GetValue<string>(dataReader, "PrdName");
                        priceInfo.SName = ReaderHelper.GetValue<string>(dataReader, "SName");
                        priceInfo.Pallet = ReaderHelper.GetValue<string>(dataReader, "Pallet");
                        priceInfo.Profile = ReaderHelper.GetValue<string>(dataReader, "Profile");
                        priceInfo.Gate = ReaderHelper.GetValue<string>(dataReader, "Gate");
                        priceInfo.Access = ReaderHelper.GetValue<string>(dataReader, "Access");
                        priceInfo.Spec = ReaderHelper.GetValue<string>(dataReader, "Spec");
                        priceInfo.BoxModel = ReaderHelper.GetValue<string>(dataReader, "BoxModel");
                        priceInfo.FormingMachineTons = ReaderHelper.GetValue<decimal>(dataReader, "FormingMachineTons");
                        priceInfo.PrdPriceWeight = ReaderHelper.GetValue<decimal>(dataReader, "PrdPriceWeight");
                        priceInfo.RunnerQuoteWeight = ReaderHelper.GetValue<decimal>(dataReader, "RunnerQuoteWeight");
                        priceInfo.FormingPriceCycle = ReaderHelper.GetValue<string>(dataReader, "FormingPriceCycle");
                        priceInfo.RecyclingRatio = ReaderHelper.GetValue<decimal>(dataReader, "RecyclingRatio");
                        priceInfo.PackagingMaterialPrice = ReaderHelper.GetValue<decimal>(dataReader, "PackagingMaterialPrice");
                        priceInfo.BoxStdQty = ReaderHelper.GetValue<decimal>(dataReader, "BoxStdQty");
                        priceInfo.LowStkQty = ReaderHelper.GetValue<decimal>(dataReader, "LowStkQty");
                        priceInfo.HighStkQty = ReaderHelper.GetValue<decimal>(dataReader, "HighStkQty");
                        priceInfo.StkExpiredDay
                            = ReaderHelper.GetValue<decimal>(dataReader, "StkExpiredDay");
                        // Currency is read from C, the Customer table joined on SName, which this
                        // query aliases differently from the list queries.
                        priceInfo.Currency = ReaderHelper.GetValue<string>(dataReader, "Currency");
                        priceInfo.UserID = ReaderHelper.GetValue<string>(dataReader, "UserID");
                        priceInfo.ModifyTime = ReaderHelper.GetValue<DateTime>(dataReader, "ModifyTime");
                        priceInfo.IsAudit = ReaderHelper.GetValue<bool>(dataReader, "IsAudit");
                        priceInfo.AuditTime = ReaderHelper.GetValue<DateTime>(dataReader, "AuditTime");
                        priceInfo.AuditUserID = ReaderHelper.GetValue<string>(dataReader, "AuditUserID");
                        priceInfo.Price = ReaderHelper.GetValue<decimal>(dataReader, "Price");

                        ls.Add(priceInfo);
                    }
                }
            }
            // Returns an empty list when no audited row matches the filters.
            return ls;
        }
        /// <summary>
        /// 获取列表(含物料信息)
        /// </summary>
        /// <param name="prdCode"></param>
        /// <param name="sName"></param>
        /// <returns></returns>
        public IList<PrdStdInfo> GetQ(string prdCode, string sName)
        {
            // Runs the same joined query as Get(prdCode) but adds an optional customer filter, so
            // one call can narrow by product, customer, both or neither.
            List<PrdStdInfo> ls = new List<PrdStdInfo>();
            string prd = string.IsNullOrEmpty(prdCode) ? string.Empty : " AND (A.PrdCode = @prdCode)";
            // Both clauses are plain ANDs appended after the BOM and material conditions; with
            // both arguments empty the result equals Get with an empty prdCode.
            string name = string.IsNullOrEmpty(sName) ? string.Empty : " AND (A.SName = @sName)";
            // Same joins and WHERE rules as Get: a product can return one row per enabled material
            // line and matching material price row.
            string sql = string.Format(@"
SELECT A.PrdCode,ModelName,PrdName,A.SName,Pallet,Profile,Gate,A.Color,ModelingPrice,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,A.UserID,A.ModifyTime,
            A.IsAudit,A.AuditTime,A.AuditUserID,B.Price,E.MaterialType,E.MtrName,E.Color AS MtrColor,F.Price AS MtrPrice,H.Currency
			from dbo.PrdStdInfo AS A Left JOIN MD.PrdPrice AS B ON B.PrdCode=A.PrdCode 
			LEFT join MD.PBOM AS C ON C.PrdCode=A.PrdCode LEFT join 
			MD.PBOMDetail as D on D.BID=C.BID left JOIN MD.Material 
			AS E ON E.MtrID=D.MtrID  left JOIN 
			MD.MtrPrice AS F ON F.MtrID=D.MtrID LEFT JOIN MD.Customer AS h ON h.SName=A.SName
			where (C.IsAble=1 or c.IsAble is null )AND (E.MaterialType ='Material' OR E.MaterialType IS NULL)	{0} {1}
			order by A.ModifyTime desc ", prd, name);
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // Parameters are added under the same empty checks as the clauses, so neither is
                // ever sent without its clause in the SQL text.
                if (!string.IsNullOrEmpty(prdCode))
                    db.AddInParameter(dbCommand, "@prdCode", System.Data.DbType.String, prdCode);
                if (!string.IsNullOrEmpty(sName))
                    db.AddInParameter(dbCommand, "@sName", System.Data.DbType.String, sName);

                using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                {
                    while (dataReader.Read())
                    {
                        // As in Get, every reader row becomes its own entity, including repeated
                        // product rows from the material joins.
                        PrdStdInfo priceInfo = new PrdStdInfo();
                        priceInfo.PrdCode = ReaderHelper.GetValue<string>(dataReader, "PrdCode");
                        priceInfo.ModelName = ReaderHelper.GetValue<string>(dataReader, "ModelName");
                        priceInfo.PrdName = ReaderHelper.GetValue<string>(dataReader, "PrdName");
                        priceInfo.SName = ReaderHelper.GetValue<string>(dataReader, "SName");
                        priceInfo.Pallet = ReaderHelper.GetValue<string>(dataReader, "Pallet");
                        priceInfo.Profile = ReaderHelper.GetValue<string>(dataReader, "Profile");
                        priceInfo.Gate = ReaderHelper.GetValue<string>(dataReader, "Gate");
                        priceInfo.Access = ReaderHelper.GetValue<string>(dataReader, "Access");
                        priceInfo.Spec = ReaderHelper.GetValue<string>(dataReader, "Spec");
                        priceInfo.BoxModel = ReaderHelper.GetValue<string>(dataReader, "BoxModel");
                        priceInfo.FormingMachineTons = ReaderHelper.GetValue<decimal>(dataReader, "FormingMachineTons");
                        priceInfo.PrdPriceWeight = ReaderHelper.GetValue<decimal>(dataReader, "PrdPriceWeight");
                        priceInfo.RunnerQuoteWeight = ReaderHelper.GetValue<decimal>(dataReader, "RunnerQuoteWeight");
                        priceInfo.FormingPriceCycle = ReaderHelper.GetValue<string>(dataReader, "FormingPriceCycle");
                        priceInfo.RecyclingRatio = ReaderHelper.GetValue<decimal>(dataReader, "RecyclingRatio");
                        priceInfo.PackagingMaterialPrice = ReaderHelper.GetValue<decimal>(dataReader, "PackagingMaterialPrice");
                        priceInfo.BoxStdQty = ReaderHelper.GetValue<decimal>(dataReader, "BoxStdQty");
                        priceInfo.LowStkQty = ReaderHelper.GetValue<decimal>(dataReader, "LowStkQty");
                        priceInfo.HighStkQty = ReaderHelper.GetValue<decimal>(dataReader, "HighStkQty");
                        priceInfo.StkExpiredDay
                            = ReaderHelper.GetValue<decimal>(dataReader, "StkExpiredDay");
                        priceInfo.UserID = ReaderHelper.GetValue<string>(dataReader, "UserID");
                        priceInfo.ModifyTime = ReaderHelper.GetValue<DateTime>(dataReader, "ModifyTime");
                        priceInfo.IsAudit = ReaderHelper.GetValue<bool>(dataReader, "IsAudit");
                        priceInfo.AuditTime = ReaderHelper.GetValue<DateTime>(dataReader, "AuditTime");
                        priceInfo.AuditUserID = ReaderHelper.GetValue<string>(dataReader, "AuditUserID");
                        priceInfo.Price = ReaderHelper.GetValue<decimal>(dataReader, "Price");

                        // The material fields come from the Material and MtrPrice joins and can be
                        // NULL for products without a BOM.
                        priceInfo.MtrName = ReaderHelper.GetValue<string>(dataReader, "MtrName");
                        priceInfo.MtrColor = ReaderHelper.GetValue<string>(dataReader, "MtrColor");
                        priceInfo.MtrPrice = ReaderHelper.GetValue<decimal>(dataReader, "MtrPrice");
                        priceInfo.Color = ReaderHelper.GetValue<string>(dataReader, "Color");
                        priceInfo.ModelingPrice = ReaderHelper.GetValue<decimal>(dataReader, "ModelingPrice");
                        priceInfo.Currency = ReaderHelper.GetValue<string>(dataReader, "Currency");
                        ls.Add(priceInfo);
                    }
                }
            }

            // No matching rows gives an empty list.
            return ls;
        }
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="prdCode">产品编码</param>
        /// <param name="isExsits">是否存在</param>
        /// <returns>返回对象</returns>
        public PrdStdInfo Get(string prdCode, out bool isExsits)
        {
            // Looks up one product by code; only the stock-related columns read below are copied
            // into the entity.
            string sql = @"SELECT     PrdCode, BoxStdQty, LowStkQty, HighStkQty, StkExpiredDay, RecStatus, UserID, ModifyTime, Cost, SalePrice
FROM         PrdStdInfo
WHERE     PrdCode = @code;";
            // The entity is created before the query, so a missing product still returns a new,
            // unfilled PrdStdInfo rather than null; callers must check isExsits to tell the cases
            // apart.
            PrdStdInfo info = new PrdStdInfo();
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // Unlike the list queries, the code parameter is always added, so an empty prdCode
                // is searched for as a literal value rather than dropping the filter.
                db.AddInParameter(dbCommand, "@code", System.Data.DbType.String, prdCode);
                using (System.Data.IDataReader dataReader = db.ExecuteReader(dbCommand))
                {
                    // isExsits is set from the first Read, so it is true only when a row matched;
                    // if several rows share the code, only the first is read.
                    isExsits = dataReader.Read();
                    if (isExsits)
                    {
                        info.PrdCode = ReaderHelper.GetValue<string>(dataReader, "PrdCode");
                        info.BoxStdQty = ReaderHelper.GetValue<decimal>(dataReader, "BoxStdQty");
                        info.LowStkQty = ReaderHelper.GetValue<decimal>(dataReader, "LowStkQty");
                        info.HighStkQty = ReaderHelper.GetValue<decimal>(dataReader, "HighStkQty");
                        info.StkExpiredDay = ReaderHelper.GetValue<decimal>(dataReader, "StkExpiredDay");
                        info.UserID = ReaderHelper.GetValue<string>(dataReader, "UserID");
                        info.ModifyTime = ReaderHelper.GetValue<DateTime>(dataReader, "ModifyTime");
                    }
                }
            }
            // The returned entity holds only PrdCode, the box and stock quantities, expiry days,
            // UserID and ModifyTime; its other fields keep their defaults.
            return info;
        }

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>返回添加状态</returns>
        public bool Add(PrdStdInfo obj)
        {
            // RecStatus is written as the literal 1 and ModifyTime as the server's GETDATE(), so
            // obj.RecStatus and obj.ModifyTime are never used; the audit columns are not in the
            // insert list.
            string sql = @"INSERT INTO PrdStdInfo
                      (PrdCode,ModelName,PrdName,SName,Pallet,Profile,Gate,Color,ModelingPrice,Access,Spec,BoxModel,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, LowStkQty, HighStkQty, StkExpiredDay, RecStatus, UserID, ModifyTime)
VALUES     (@PrdCode,@ModelName,@PrdName,@SName,@Pallet,@Profile,@Gate,@Color,@ModelingPrice,@Access,@Spec,@BoxModel,@FormingMachineTons,@PrdPriceWeight,@RunnerQuoteWeight,@FormingPriceCycle,@RecyclingRatio,@PackagingMaterialPrice, @BoxStdQty,@LowStkQty,@HighStkQty,@StkExpiredDay, 1,@UserID, GETDATE())";

            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // Every value, including the decimal fields, is passed with DbType.String; the
                // order of AddInParameter calls does not matter because each value binds by its
                // parameter name.
                db.AddInParameter(dbCommand, "@PrdCode", System.Data.DbType.String, obj.PrdCode);
                db.AddInParameter(dbCommand, "@ModelName", System.Data.DbType.String, obj.ModelName);
                db.AddInParameter(dbCommand, "@PrdName", System.Data.DbType.String, obj.PrdName);
                db.AddInParameter(dbCommand, "@SName", System.Data.DbType.String, obj.SName);
                db.AddInParameter(dbCommand, "@Pallet", System.Data.DbType.String, obj.Pallet);
                db.AddInParameter(dbCommand, "@Profile", System.Data.DbType.String, obj.Profile);
                db.AddInParameter(dbCommand, "@Gate", System.Data.DbType.String, obj.Gate);
                db.AddInParameter(dbCommand, "@Color", System.Data.DbType.String, obj.Color);
                db.AddInParameter(dbCommand, "@ModelingPrice", System.Data.DbType.String, obj.ModelingPrice);
                db.AddInParameter(dbCommand, "@BoxModel", System.Data.DbType.String, obj.BoxModel);
                db.AddInParameter(dbCommand, "@Spec", System.Data.DbType.String, obj.Spec);
                db.AddInParameter(dbCommand, "@Access", System.Data.DbType.String, obj.Access);
                db.AddInParameter(dbCommand, "@FormingMachineTons", System.Data.DbType.String, obj.FormingMachineTons);
                db.AddInParameter(dbCommand, "@PrdPriceWeight", System.Data.DbType.String, obj.PrdPriceWeight);
                db.AddInParameter(dbCommand, "@RunnerQuoteWeight", System.Data.DbType.String, obj.RunnerQuoteWeight);
                db.AddInParameter(dbCommand, "@FormingPriceCycle", System.Data.DbType.String, obj.FormingPriceCycle);
                db.AddInParameter(dbCommand, "@RecyclingRatio", System.Data.DbType.String, obj.RecyclingRatio);
                db.AddInParameter(dbCommand, "@PackagingMaterialPrice", System.Data.DbType.String, obj.PackagingMaterialPrice);
                db.AddInParameter(dbCommand, "@BoxStdQty", System.Data.DbType.String, obj.BoxStdQty);
                db.AddInParameter(dbCommand, "@LowStkQty", System.Data.DbType.String, obj.LowStkQty);
                db.AddInParameter(dbCommand, "@HighStkQty", System.Data.DbType.String, obj.HighStkQty);
                db.AddInParameter(dbCommand, "@StkExpiredDay", System.Data.DbType.String, obj.StkExpiredDay);
                db.AddInParameter(dbCommand, "@UserID", System.Data.DbType.String, obj.UserID);

                // Returns true when the insert wrote at least one row; a failing insert raises an
                // exception from the call instead of returning false.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }
        /// <summary>
        /// 更新对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>返回更新状态</returns>
        public bool Update(PrdStdInfo obj)
        {
            // The row is located by PrdCode, which is never changed here. RecStatus and the audit
            // columns are left as they are, so this update cannot change the active or audited
            // state; ModifyTime is reset to the server time on every call.
            string sql = @"UPDATE    PrdStdInfo
SET              ModelName=@ModelName,PrdName=@PrdName,SName=@SName,Pallet=@Pallet,Profile=@Profile,Gate=@Gate,Color=@Color,ModelingPrice=@ModelingPrice,
Spec=@Spec,BoxModel=@BoxModel,Access=@Access,
FormingMachineTons=@FormingMachineTons,PrdPriceWeight=@PrdPriceWeight,RunnerQuoteWeight=@RunnerQuoteWeight,
FormingPriceCycle=@FormingPriceCycle,RecyclingRatio=@RecyclingRatio,PackagingMaterialPrice=@PackagingMaterialPrice,BoxStdQty = @BoxStdQty, LowStkQty = @LowStkQty, HighStkQty = @HighStkQty, StkExpiredDay = @StkExpiredDay, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (PrdCode = @PrdCode)";

            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // @PrdCode feeds only the WHERE clause; the other parameters match the SET list
                // one for one.
                db.AddInParameter(dbCommand, "@PrdCode", System.Data.DbType.String, obj.PrdCode);
                db.AddInParameter(dbCommand, "@ModelName", System.Data.DbType.String, obj.ModelName);
                db.AddInParameter(dbCommand, "@PrdName", System.Data.DbType.String, obj.PrdName);
                db.AddInParameter(dbCommand, "@SName", System.Data.DbType.String, obj.SName);
                db.AddInParameter(dbCommand, "@Pallet", System.Data.DbType.String, obj.Pallet);
                db.AddInParameter(dbCommand, "@Profile", System.Data.DbType.String, obj.Profile);
                db.AddInParameter(dbCommand, "@Gate", System.Data.DbType.String, obj.Gate);
                db.AddInParameter(dbCommand, "@Color", System.Data.DbType.String, obj.Color);
                db.AddInParameter(dbCommand, "@ModelingPrice", System.Data.DbType.String, obj.ModelingPrice);
                db.AddInParameter(dbCommand, "@Access", System.Data.DbType.String, obj.Access);
                db.AddInParameter(dbCommand, "@Spec", System.Data.DbType.String, obj.Spec);
                db.AddInParameter(dbCommand, "@BoxModel", System.Data.DbType.String, obj.BoxModel);
                db.AddInParameter(dbCommand, "@FormingMachineTons", System.Data.DbType.String, obj.FormingMachineTons);
                db.AddInParameter(dbCommand, "@PrdPriceWeight", System.Data.DbType.String, obj.PrdPriceWeight);
                db.AddInParameter(dbCommand, "@RunnerQuoteWeight", System.Data.DbType.String, obj.RunnerQuoteWeight);
                db.AddInParameter(dbCommand, "@FormingPriceCycle", System.Data.DbType.String, obj.FormingPriceCycle);
                db.AddInParameter(dbCommand, "@RecyclingRatio", System.Data.DbType.String, obj.RecyclingRatio);
                db.AddInParameter(dbCommand, "@PackagingMaterialPrice", System.Data.DbType.String, obj.PackagingMaterialPrice);
                db.AddInParameter(dbCommand, "@BoxStdQty", System.Data.DbType.String, obj.BoxStdQty);
                db.AddInParameter(dbCommand, "@LowStkQty", System.Data.DbType.String, obj.LowStkQty);
                db.AddInParameter(dbCommand, "@HighStkQty", System.Data.DbType.String, obj.HighStkQty);
                db.AddInParameter(dbCommand, "@StkExpiredDay", System.Data.DbType.String, obj.StkExpiredDay);
                db.AddInParameter(dbCommand, "@UserID", System.Data.DbType.String, obj.UserID);

                // Returns false when no row has the given PrdCode, since nothing is updated then.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 设置对象激活状态
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>返回更新状态</returns>
        public bool UpdateStatus(PrdStdInfo obj)
        {
            // Changes only RecStatus and the stamp columns, leaving all product data untouched.
            string sql = @"UPDATE    PrdStdInfo
SET              RecStatus = @status, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (PrdCode = @PrdCode)";

            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@PrdCode", System.Data.DbType.String, obj.PrdCode);
                db.AddInParameter(dbCommand, "@UserID", System.Data.DbType.String, obj.UserID);
                // The status is sent as a Boolean taken straight from obj.RecStatus, so the same
                // method both activates and deactivates a record.
                db.AddInParameter(dbCommand, "@status", System.Data.DbType.Boolean, obj.RecStatus);
                // True only when a row with the given PrdCode was updated.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }
        /// <summary>
        /// 更新审核状态，审核人，审核时间
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateIsAudit(PrdStdInfo obj)
        {
            // Sets IsAudit from obj and stamps AuditTime and AuditUserID, and clears UnAuditUserID
            // and UnAuditTime, so after this call the unaudit fields are empty.
            string sql = @"UPDATE PrdStdInfo
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID,UnAuditUserID=null,UnAuditTime=null
where (PrdCode=@PrdCode)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                // PrdCode and the user ID are sent as AnsiString here, unlike the String type the
                // other methods use for PrdCode.
                db.AddInParameter(dbCommand, "@PrdCode", System.Data.DbType.AnsiString, obj.PrdCode);
                db.AddInParameter(dbCommand, "@IsAudit", System.Data.DbType.Boolean, obj.IsAudit);
                db.AddInParameter(dbCommand, "@AuditUserID", System.Data.DbType.AnsiString, obj.AuditUserID);
                // The catch rethrows with a bare throw, so any database exception reaches the
                // caller with its original stack trace; success is reported only as a row count
                // above zero.
                try
                {
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Unaudits one product inside the caller's SqlTransaction, so it commits or rolls back
        /// together with the caller's other work; the caller owns the transaction and its
        /// connection and must commit or roll back after this returns.
        /// </summary>
        public bool UnAudit(SqlTransaction trans, PrdStdInfo obj)
        {
            // The mirror image of UpdateIsAudit: the audit user and time are cleared and the
            // unaudit user and server time are stamped, with IsAudit taken from obj.
            string sql = @"
	update dbo.PrdStdInfo
	set IsAudit=@IsAudit, AuditUserID=null,AuditTime=null,UnAuditUserID=@UnAuditUserID,UnAuditTime=GETDATE()
	where PrdCode=@PrdCode";
            // The command is created on the transaction's own connection rather than through
            // GetSqlStringCommand, so it runs on the connection the transaction belongs to.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command's Transaction is set, so this assignment must
                // come before ExecuteNonQuery.
                cmd.Transaction = trans;
                try
                {
                    // The parameters are added through db.AddInParameter onto a plain SqlCommand,
                    // typed as AnsiString and Boolean as in UpdateIsAudit.
                    db.AddInParameter(cmd, "@PrdCode", System.Data.DbType.AnsiString, obj.PrdCode);
                    db.AddInParameter(cmd, "@UnAuditUserID", System.Data.DbType.AnsiString, obj.UnAuditUserID);
                    db.AddInParameter(cmd, "@IsAudit", System.Data.DbType.Boolean, obj.IsAudit);
                    // Runs directly on the command and returns true when a row with the given
                    // PrdCode was changed.
                    return cmd.ExecuteNonQuery() > 0;
                }
                catch
                {
                    // Exceptions are rethrown unchanged; this method does not roll the transaction
                    // back, which stays the caller's job.
                    throw;
                }
            }
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>返回删除状态</returns>
        public bool Delete(PrdStdInfo obj)
        {
            // Deletes by product code only, so every row sharing that code is removed; nothing
            // else in obj is used.
            string sql = "DELETE FROM PrdStdInfo WHERE (PrdCode = @code)";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@code", System.Data.DbType.String, obj.PrdCode);
                // True when at least one row was deleted; a code with no row gives false, not an
                // exception.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }
    }
}
