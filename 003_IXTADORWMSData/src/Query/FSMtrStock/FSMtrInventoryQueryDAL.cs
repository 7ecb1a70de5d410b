/*
 * Queries FS material stock in three ways: totals per material, per-serial detail for one
 * material, and the history of stock operations. FSMtrInventoryQueryDAL reads BL.FSMaterialStock
 * joined to MD.Material and exposes the material code with a -FS suffix as NewMtrCode. It reads
 * detail rows from BL.FSMaterialInStockRec joined to BL.FSMaterial, and the MtrID returned by Get
 * or GetA is the key GetDetail takes. FSMtrStockRecQueryDAL reads BL.FSMaterialStockOpeRec within
 * a time window with optional filters. Each method appends optional conditions to the SQL text,
 * adds the matching parameters under the same checks, maps reader rows into entities and rethrows
 * any failure.
 */
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Entity.Query.FSMtrStock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Query.FSMtrStock
{
    public class FSMtrInventoryQueryDAL : BaseDAL
    {
        /// <summary>
        /// Returns one row per stock record, optionally limited to one material code; a null or
        /// empty mtrCode means no filter.
        /// </summary>
        public List<FSMtrInventoryQuery> Get(string mtrCode)
        {
            List<FSMtrInventoryQuery> list = new List<FSMtrInventoryQuery>();

            // The material is joined with LEFT JOIN, but the optional filter on B.MtrCode drops
            // stock rows that have no matching material, since a missing code never equals
            // @MtrCode.
            string strSql = @"select A.MtrID,B.MtrCode+'-FS' NewMtrCode,A.StkQty from BL.FSMaterialStock as A left join MD.Material as B on A.MtrID=B.MtrID ";
            bool isMtrCdeIn = !string.IsNullOrEmpty(mtrCode);
            if (isMtrCdeIn)
            {
                strSql += " where B.MtrCode=@MtrCode ";
            }
            // The catch block rethrows the same exception with throw;, which keeps its stack
            // trace, so callers see the database error unchanged.
            try
            {
                using (DbCommand cmd = this.db.GetSqlStringCommand(strSql))
                {
                    if (isMtrCdeIn)
                    {
                        // The code is sent as DbType.AnsiString, a non-Unicode string parameter.
                        this.db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, mtrCode);
                    }

                    using (IDataReader rdr = this.db.ExecuteReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            FSMtrInventoryQuery mtrInvtQry = new FSMtrInventoryQuery();
                            mtrInvtQry.StkQty = ReaderHelper.GetValue<decimal>(rdr, "StkQty");
                            mtrInvtQry.NewMtrCode = ReaderHelper.GetValue<string>(rdr, "NewMtrCode");
                            mtrInvtQry.MtrID = ReaderHelper.GetValue<Guid>(rdr, "MtrID");
                            list.Add(mtrInvtQry);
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
        /// Works like Get, but also returns the stock row's UserID and can filter by it; each
        /// filter applies only when its argument is non-empty.
        /// </summary>
        public List<FSMtrInventoryQuery> GetA(string mtrCode, string UserID)
        {
            List<FSMtrInventoryQuery> list = new List<FSMtrInventoryQuery>();

            string strSql = @"select A.MtrID,B.MtrCode+'-FS' NewMtrCode,A.StkQty,A.UserID from BL.FSMaterialStock as A left join MD.Material as B on A.MtrID=B.MtrID ";
            bool isMtrCdeIn = !string.IsNullOrEmpty(mtrCode);
            bool isUserIn = !string.IsNullOrEmpty(UserID);
            if (isMtrCdeIn)
            {
                strSql += " where B.MtrCode=@MtrCode ";
            }
            if (isUserIn)
            {
                // The first condition appended must start with where and any later one with and.
                // User only gives " where A.UserID=@UserID "; code and user together give " where
                // B.MtrCode=@MtrCode  and A.UserID=@UserID ".
                strSql += isMtrCdeIn ? " and A.UserID=@UserID " : " where A.UserID=@UserID ";
            }
            try
            {
                using (DbCommand cmd = this.db.GetSqlStringCommand(strSql))
                {
                    if (isMtrCdeIn)
                    {
                        this.db.AddInParameter(cmd, "@MtrCode", DbType.AnsiString, mtrCode);
                    }
                    if (isUserIn)
                    {
                        this.db.AddInParameter(cmd, "@UserID", DbType.AnsiString, UserID);
                    }

                    using (IDataReader rdr = this.db.ExecuteReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            FSMtrInventoryQuery mtrInvtQry = new FSMtrInventoryQuery();
                            mtrInvtQry.StkQty = ReaderHelper.GetValue<decimal>(rdr, "StkQty");
                            mtrInvtQry.NewMtrCode = ReaderHelper.GetValue<string>(rdr, "NewMtrCode");
                            mtrInvtQry.MtrID = ReaderHelper.GetValue<Guid>(rdr, "MtrID");
                            mtrInvtQry.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                            list.Add(mtrInvtQry);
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
        /// Returns the in-stock records for one material ID, each joined to its FSMaterial row by
        /// SNID; the LEFT JOIN keeps in-stock records that have no FSMaterial row.
        /// </summary>
        public List<FSMtrInventoryDetail> GetDetail(Guid mtrID)
        {
            List<FSMtrInventoryDetail> list = new List<FSMtrInventoryDetail>();

            // select * returns the columns of both tables, and the loop reads each field by column
            // name from that combined row.
            string strSql = @"select * from BL.FSMaterialInStockRec as A left join BL.FSMaterial as B on A.SNID=B.SNID where A.MtrID=@MtrID ";
          
            try
            {
                using (DbCommand cmd = this.db.GetSqlStringCommand(strSql))
                {
                    this.db.AddInParameter(cmd, "@MtrID", DbType.Guid, mtrID);                    

                    using (IDataReader rdr = this.db.ExecuteReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            FSMtrInventoryDetail detail = new FSMtrInventoryDetail();
                            detail.Qty = ReaderHelper.GetValue<decimal>(rdr, "Qty");
                            detail.SN = ReaderHelper.GetValue<string>(rdr, "SN");
                            detail.StkPos = ReaderHelper.GetValue<string>(rdr, "StkPos");
                            detail.StkPosUserID = ReaderHelper.GetValue<string>(rdr, "StkPosUserID");
                            detail.UserID = ReaderHelper.GetValue<string>(rdr, "UserID");
                            detail.ColorCode = ReaderHelper.GetValue<string>(rdr, "ColorCode");
                            detail.ModifyTime = ReaderHelper.GetValue<DateTime>(rdr, "ModifyTime");
                            detail.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                            detail.StkPosTime = ReaderHelper.GetValue<DateTime>(rdr, "StkPosTime");
                            list.Add(detail);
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

    /// <summary>
    /// Reads operation records for FS materials, each paired with its FSMaterial row by SNID; the
    /// inner join drops operations whose SNID has no material row.
    /// </summary>
    public class FSMtrStockRecQueryDAL : BaseDAL
    {
        /// <summary>
        /// dtFrom and dtTo bound ModifyTime inclusively, while sn, mtrCode and opType each add a
        /// filter only when non-empty.
        /// </summary>
        public List<FSMtrStockRecQuery> Get(DateTime dtFrom, DateTime dtTo, string sn, string mtrCode, string opType)
        {
            List<FSMtrStockRecQuery> list = new List<FSMtrStockRecQuery>();

            // The base query already has a where clause, so each optional filter is appended
            // starting with and. mtrCode is compared with FSMaterial.NewMtrCode, not with the code
            // in MD.Material.
            string strSql = @"select B.SN,B.NewMtrCode,B.PrdCode,B.ColorCode,B.Qty,A.OpeType,A.ModifyUserID,A.ModifyTime
                           from BL.FSMaterialStockOpeRec as A inner join BL.FSMaterial as B on A.SNID=B.SNID where A.ModifyTime between @dtFrom and @dtTo ";
            bool isSNIn = !string.IsNullOrEmpty(sn);
            if (isSNIn)
            {
                strSql += " and B.SN=@SN ";
            }
            bool isMtrCodeIn = !string.IsNullOrEmpty(mtrCode);
            if (isMtrCodeIn)
            {
                strSql += " and B.NewMtrCode=@NewMtrCode ";
            }
            bool isOpeTypeIn = !string.IsNullOrEmpty(opType);
            if (isOpeTypeIn)
            {
                strSql += " and A.OpeType=@OpType ";
            }

            try
            {
                using (DbCommand cmd = this.db.GetSqlStringCommand(strSql))
                {
                    this.db.AddInParameter(cmd, "@dtFrom", DbType.DateTime, dtFrom);
                    this.db.AddInParameter(cmd, "@dtTo", DbType.DateTime, dtTo);
                    if (isSNIn)
                    {
                        this.db.AddInParameter(cmd, "@SN", DbType.AnsiString, sn);
                    }
                    if (isMtrCodeIn)
                    {
                        this.db.AddInParameter(cmd, "@NewMtrCode", DbType.AnsiString, mtrCode);
                    }
                    if (isOpeTypeIn)
                    {
                        this.db.AddInParameter(cmd, "@OpType", DbType.AnsiString, opType);
                    }

                    using (IDataReader rdr = this.db.ExecuteReader(cmd))
                    {
                        while (rdr.Read())
                        {
                            FSMtrStockRecQuery stkRecQry = new FSMtrStockRecQuery();
                            stkRecQry.Qty = ReaderHelper.GetValue<decimal>(rdr, "Qty");
                            // The table column is named OpeType and is mapped to the OpType
                            // property.
                            stkRecQry.OpType = ReaderHelper.GetValue<string>(rdr, "OpeType");
                            stkRecQry.PrdCode = ReaderHelper.GetValue<string>(rdr, "PrdCode");
                            stkRecQry.ColorCode = ReaderHelper.GetValue<string>(rdr, "ColorCode");
                            stkRecQry.SN = ReaderHelper.GetValue<string>(rdr, "SN");
                            stkRecQry.ModifyUserID = ReaderHelper.GetValue<string>(rdr, "ModifyUserID");
                            stkRecQry.ModifyTime = ReaderHelper.GetValue<DateTime>(rdr, "ModifyTime");
                            stkRecQry.NewMtrCode = ReaderHelper.GetValue<string>(rdr, "NewMtrCode");
                            list.Add(stkRecQry);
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
