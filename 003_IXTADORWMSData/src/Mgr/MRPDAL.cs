/*
 * Reads the inputs for material requirement planning and writes its results to the database. Five
 * read methods each build a fixed SQL query, run it through the inherited db helper on its own
 * connection, and map every row into a new entity. They cover audited sales forecast lines,
 * finished-product stock totals, real-time and safety stock of materials, and enabled, audited
 * formulas with their material lines. The two write methods open no connection of their own and
 * run on the connection of the SqlTransaction the caller passes. When the caller passes the same
 * transaction to both, header rows from AddMtrReq and detail rows from AddMtrReqDetail commit or
 * roll back together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Mgr;
using IXTADOR.WMS.Entity.Query.StockIn;
namespace IXTADOR.WMS.Data.Mgr
{
    /// <summary>
    /// 需求中心
    /// </summary>
    public class MRPDAL : BaseDAL
    {
        /// <summary>
        /// 查询销售预测，条件：完成
        /// </summary>
        /// <param name="FocusDate"></param>
        /// <returns></returns>
        public IList<SalesFocus> GetF(string FocusDate)
        {
            var resPro = new List<SalesFocus>();
            // Only audited forecasts (IsAudit=1) are read, and the inner join yields one row per
            // detail line. A forecast with three products therefore becomes three SalesFocus
            // objects sharing one SFID and BillNo, and a forecast with no detail lines is not
            // returned. {0} is filled below with an optional date clause.
            string sql = @"SELECT A.SFID, A.BillNo,A.UserID,A.ModifyTime,A.FocusDate,B.PrdCode,B.FocusQty
FROM   BL.SalesFocus AS A INNER JOIN BL.SalesFocusDetail AS B ON B.SFID=A.SFID
WHERE   (1=1) and A.IsAudit=1 {0} ORDER BY A.ModifyTime DESC";
            //------加载方式的条件
            bool b_FocusDate = !string.IsNullOrEmpty(FocusDate) && !FocusDate.Contains("所有");
            // The date clause is added only when FocusDate is non-empty and does not contain 所有;
            // otherwise every audited forecast is returned. The date itself goes in as a
            // parameter, so only fixed clause text enters the SQL string.
            sql = string.Format(sql, (b_FocusDate ? " and  FocusDate=@FocusDate" : string.Empty)

                );
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                // Added under the same condition as the clause, so the SQL text and the parameter
                // list stay in step.
                if (b_FocusDate)
                {
                    db.AddInParameter(cmd, "@FocusDate", DbType.AnsiString, FocusDate);
                }
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        SalesFocus res = new SalesFocus();
                        res.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        res.BillNo = ReaderHelper.GetValue<string>(reader, "BillNo");
                        res.PrdCode = ReaderHelper.GetValue<string>(reader, "PrdCode");
                        res.FocusDate = ReaderHelper.GetValue<string>(reader, "FocusDate");
                        res.FocusQty = ReaderHelper.GetValue<decimal>(reader, "FocusQty");
                        res.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        res.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 查询所有成品的库存
        /// </summary>
        /// <returns></returns>
        public IList<StockInventory> GetPrdStkList()
        {
            List<StockInventory> resPro = new List<StockInventory>();
            // Sums Qty over every StockInventory row per PrdCode, so a product stored in several
            // rows comes back as one total, which is read as int below.
            string sql = @"select PrdCode,SUM(Qty) as Qty from StockInventory 
where 1=1 group by PrdCode
order by PrdCode desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {
                        StockInventory res = new StockInventory();
                        res.PrdCode = ReaderHelper.GetValue<string>(read, "PrdCode");
                        res.Qty = ReaderHelper.GetValue<int>(read, "Qty");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 查询所有原材料的实时库存
        /// </summary>
        /// <returns></returns>
        public IList<MtrStockInventory> GetMtrStkList()
        {
            List<MtrStockInventory> resPro = new List<MtrStockInventory>();
            // Quantities come from BL.MtrRealTimeStock, and the inner join drops stock rows whose
            // MtrID has no entry in MD.Material.
            string sql = @"
select A.MtrID,A.StkQty,B.MtrCode,B.MtrName 
from BL.MtrRealTimeStock AS A
inner join MD.Material AS B 
on A.MtrID=B.MtrID
order by B.MtrCode desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {
                        MtrStockInventory res = new MtrStockInventory();
                        res.StkQty = ReaderHelper.GetValue<decimal>(read, "StkQty");
                        res.MtrName = ReaderHelper.GetValue<string>(read, "MtrName");
                        res.MtrCode = ReaderHelper.GetValue<string>(read, "MtrCode");
                        res.MtrID = ReaderHelper.GetValue<Guid>(read, "MtrID");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 查询所有原材料的安全库存
        /// </summary>
        /// <returns></returns>
        public IList<MtrStockInventory> GetFSMtrStkList()
        {
            List<MtrStockInventory> resPro = new List<MtrStockInventory>();
            // Same shape as GetMtrStkList, but the quantity comes from BL.FSMaterialStock.
            string sql = @"
select A.MtrID,A.StkQty,B.MtrCode,B.MtrName 
from BL.FSMaterialStock AS A
inner join MD.Material AS B 
on A.MtrID=B.MtrID
order by B.MtrCode desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {
                        MtrStockInventory res = new MtrStockInventory();
                        // The quantity goes into FSMtrStkQty and StkQty is not set. This list and
                        // the real-time list therefore fill different properties of
                        // MtrStockInventory and can be matched by MtrID.
                        res.FSMtrStkQty = ReaderHelper.GetValue<decimal>(read, "StkQty");
                        res.MtrName = ReaderHelper.GetValue<string>(read, "MtrName");
                        res.MtrCode = ReaderHelper.GetValue<string>(read, "MtrCode");
                        res.MtrID = ReaderHelper.GetValue<Guid>(read, "MtrID");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 查询所有生效的配方信息
        /// </summary>
        /// <returns></returns>
        public IList<PBOM> GetPrdBomList()
        {
            List<PBOM> resPro = new List<PBOM>();
            // Returns only formulas that are both enabled (IsAble=1) and audited (IsAudit=1), and
            // reads just BID and PrdCode.
            string sql = @"
select BID,PrdCode from MD.PBOM
where IsAble=1 and IsAudit=1
order by PrdCode desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {
                        PBOM res = new PBOM();
                        res.BID = ReaderHelper.GetValue<Guid>(read, "BID");
                        res.PrdCode = ReaderHelper.GetValue<string>(read, "PrdCode");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 查询所有生效的配方明细信息
        /// </summary>
        /// <returns></returns>
        public IList<PBOMDetail> GetPrdBomDtList()
        {
            List<PBOMDetail> resPro = new List<PBOMDetail>();
            // Lines are filtered only by MaterialType = 'Material', not by the state of their
            // formula. Lines of formulas that GetPrdBomList leaves out are still returned and
            // match no BID in that list.
            string sql = @"
select BID,A.MtrID,LossRate,LossWeight,StdReqQty,B.MtrCode,B.MtrName,WaterGateWeight,AllWeight
from MD.PBOMDetail AS A 
inner join MD.Material AS B 
on A.MtrID=B.MtrID
where B.MaterialType = 'Material'
order by MtrCode desc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {
                        PBOMDetail res = new PBOMDetail();
                        res.BID = ReaderHelper.GetValue<Guid>(read, "BID");
                        res.MtrID = ReaderHelper.GetValue<Guid>(read, "MtrID");
                        res.LossRate = ReaderHelper.GetValue<decimal>(read, "LossRate");
                        res.LossWeight = ReaderHelper.GetValue<decimal>(read, "LossWeight");
                        res.StdReqQty = ReaderHelper.GetValue<decimal>(read, "StdReqQty");
                        res.MtrCode = ReaderHelper.GetValue<string>(read, "MtrCode");
                        res.MtrName = ReaderHelper.GetValue<string>(read, "MtrName");
                        res.WaterGateWeight = ReaderHelper.GetValue<decimal>(read, "WaterGateWeight");
                        res.AllWeight = ReaderHelper.GetValue<decimal>(read, "AllWeight");
                        resPro.Add(res);
                    }
                }
            }
            return resPro;
        }

        /// <summary>
        /// 新增原材料需求
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddMtrReq(SqlTransaction trans, IList<MtrRequirement> list)
        {
            // ModifyTime is set from the server clock by GETDATE(), not from the entity.
            string sql = @"insert into BL.MtrRequirement
(ReqID,ReqBillNo,SFID,UserID,ModifyTime)
values (@ReqID,@ReqBillNo,@SFID,@UserID,GETDATE())";
            // The command is bound to the caller's transaction. A failing insert throws out of the
            // loop and leaves any rollback to the caller.
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int i = 0;
                foreach (MtrRequirement obj in list)
                {
                    // One command is reused for every item, so its parameters are cleared and
                    // added again each pass with the current values.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@ReqID", obj.ReqID);
                    cmd.Parameters.AddWithValue("@ReqBillNo", obj.ReqBillNo);
                    cmd.Parameters.AddWithValue("@SFID", obj.SFID);
                    cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                    i += cmd.ExecuteNonQuery();
                }
                // Returns true only when the summed affected rows equal the item count. An empty
                // list gives 0 == 0 and returns true without writing anything.
                return i == list.Count;
            }
        }

        /// <summary>
        /// 新增原材料需求明细
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddMtrReqDetail(SqlTransaction trans, IList<MtrRequirementDetail> list)
        {
            // Each detail carries its own DetailID and the ReqID of its header; nothing here
            // checks that the header exists.
            string sql = @"insert into BL.MtrRequirementDetail
(DetailID,ReqID,MtrID,ReqQty)
values (@DetailID,@ReqID,@MtrID,@ReqQty)";
            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Transaction = trans;
                int i = 0;
                foreach (MtrRequirementDetail obj in list)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                    cmd.Parameters.AddWithValue("@ReqID", obj.ReqID);
                    cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                    cmd.Parameters.AddWithValue("@ReqQty", obj.ReqQty);
                    i += cmd.ExecuteNonQuery();
                }
                // Same counting rule as AddMtrReq: each insert adds its affected rows, and an
                // empty list returns true.
                return i == list.Count;
            }
        }
    }
}
