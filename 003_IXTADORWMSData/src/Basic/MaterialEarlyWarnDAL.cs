/*
 * Maintains raw-material warning settings, each keyed by plant and material code and holding a
 * quantity and two integer periods. Two parallel tables are used: UT_MaterialEarlyWarn for Get,
 * Add, Update and Delete, and SMT_MaterialEarlyWarn for the Smt-suffixed counterparts, whose SQL
 * differs only in the table name. The reads append optional plant and material filters and bind
 * only the parameters they used, and each write creates and disposes its own command on the
 * inherited db. GetDetail compares the UT_ settings against summed stock from S_RawStockInDetail,
 * and GetMtrName reads a material name from UT_MaterialData.
 */
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class MaterialEarlyWarnDAL : BaseDAL
    {
        /// <summary>
        /// Returns UT_MaterialEarlyWarn settings, optionally narrowed by plant and material code.
        /// The base query ends in "where 1=1" so either filter can be appended on its own. A null
        /// or empty argument adds no filter. Settings whose UserId has no row in T_User are dropped
        /// by the inner join.
        /// </summary>
        public IList<MaterialEarlyWarn> Get(string Werks, string MtrCode)
        {
            IList<MaterialEarlyWarn> lst = new List<MaterialEarlyWarn>();
            string sql = @"select a.RowID,a.Werks,a.MtrCode,MtrName,a.Qty,a.EarlyWarnTime,a.OverdueTime,b.UserName,a.CreateTime from UT_MaterialEarlyWarn as a 
                inner join T_User as b on a.UserId=b.UserID where 1=1";
            // The flag is reused below to add the matching parameter, keeping the SQL text and the
            // parameters in step.
            bool result1 = !string.IsNullOrEmpty(Werks);
            if (result1)
            {
                sql += " and a.Werks=@Werks";
            }
            bool result2 = !string.IsNullOrEmpty(MtrCode);
            if (result2)
            {
                sql += " and a.MtrCode=@MtrCode";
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
                        db.AddInParameter(dbCommand, "@MtrCode", DbType.String, MtrCode);
                    }
                    // Each row becomes one MaterialEarlyWarn. Qty is read as decimal, matching the
                    // DbType.Decimal used when it is written.
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            MaterialEarlyWarn obj = new MaterialEarlyWarn();
                            obj.RowID = ReaderHelper.GetValue<Guid>(dataReader, "RowID");
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.MtrCode = ReaderHelper.GetValue<string>(dataReader, "MtrCode");
                            obj.MtrName = ReaderHelper.GetValue<string>(dataReader, "MtrName");
                            obj.Qty = ReaderHelper.GetValue<decimal>(dataReader, "Qty");
                            obj.EarlyWarnTime = ReaderHelper.GetValue<int>(dataReader, "EarlyWarnTime");
                            obj.OverdueTime = ReaderHelper.GetValue<int>(dataReader, "OverdueTime");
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
        /// Same filters and mapping as Get, but reading from SMT_MaterialEarlyWarn, so both methods
        /// return objects of the same shape.
        /// </summary>
        public IList<MaterialEarlyWarn> GetSmt(string Werks, string MtrCode)
        {
            IList<MaterialEarlyWarn> lst = new List<MaterialEarlyWarn>();
            string sql = @"select a.RowID,a.Werks,a.MtrCode,MtrName,a.Qty,a.EarlyWarnTime,a.OverdueTime,b.UserName,a.CreateTime from SMT_MaterialEarlyWarn as a 
                inner join T_User as b on a.UserId=b.UserID where 1=1";
            // As in Get, an empty argument adds no condition, and both empty return the whole
            // table.
            bool result1 = !string.IsNullOrEmpty(Werks);
            if (result1)
            {
                sql += " and a.Werks=@Werks";
            }
            bool result2 = !string.IsNullOrEmpty(MtrCode);
            if (result2)
            {
                sql += " and a.MtrCode=@MtrCode";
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
                        db.AddInParameter(dbCommand, "@MtrCode", DbType.String, MtrCode);
                    }
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            MaterialEarlyWarn obj = new MaterialEarlyWarn();
                            obj.RowID = ReaderHelper.GetValue<Guid>(dataReader, "RowID");
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.MtrCode = ReaderHelper.GetValue<string>(dataReader, "MtrCode");
                            obj.MtrName = ReaderHelper.GetValue<string>(dataReader, "MtrName");
                            obj.Qty = ReaderHelper.GetValue<decimal>(dataReader, "Qty");
                            obj.EarlyWarnTime = ReaderHelper.GetValue<int>(dataReader, "EarlyWarnTime");
                            obj.OverdueTime = ReaderHelper.GetValue<int>(dataReader, "OverdueTime");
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
        /// Inserts into UT_MaterialEarlyWarn with a newly generated Guid as RowID and the
        /// application's current local time as CreateTime; obj's own RowID and CreateTime are
        /// ignored. The method returns true when at least one row was inserted.
        /// </summary>
        public bool Add(MaterialEarlyWarn obj)
        {
            string sql = @"insert into UT_MaterialEarlyWarn (RowID, Werks, MtrCode,MtrName, Qty, EarlyWarnTime, OverdueTime, UserId, CreateTime) 
                values (@RowID,@Werks,@MtrCode,@MtrName,@Qty,@EarlyWarnTime,@OverdueTime,@UserId,@CreateTime)";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@RowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.String, obj.MtrCode);
                    db.AddInParameter(dbCommand, "@MtrName", DbType.String, obj.MtrName);
                    db.AddInParameter(dbCommand, "@Qty", DbType.Decimal, obj.Qty);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@OverdueTime", DbType.Int32, obj.OverdueTime);
                    db.AddInParameter(dbCommand, "@UserId", DbType.String, obj.UserId);
                    db.AddInParameter(dbCommand, "@CreateTime", DbType.DateTime, DateTime.Now);
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same insert as Add, written to SMT_MaterialEarlyWarn.
        /// </summary>
        public bool AddSmt(MaterialEarlyWarn obj)
        {
            string sql = @"insert into SMT_MaterialEarlyWarn (RowID, Werks, MtrCode,MtrName, Qty, EarlyWarnTime, OverdueTime, UserId, CreateTime) 
                values (@RowID,@Werks,@MtrCode,@MtrName,@Qty,@EarlyWarnTime,@OverdueTime,@UserId,@CreateTime)";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@RowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.String, obj.MtrCode);
                    db.AddInParameter(dbCommand, "@MtrName", DbType.String, obj.MtrName);
                    db.AddInParameter(dbCommand, "@Qty", DbType.Decimal, obj.Qty);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@OverdueTime", DbType.Int32, obj.OverdueTime);
                    db.AddInParameter(dbCommand, "@UserId", DbType.String, obj.UserId);
                    db.AddInParameter(dbCommand, "@CreateTime", DbType.DateTime, DateTime.Now);
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the quantity, both periods and the modifier fields on every UT_ row matching
        /// obj.MtrCode and obj.Werks. RowID is not used. The parameters are added in a different
        /// order from their appearance in the SQL, which works because they are bound by name. The
        /// method returns false when nothing matches.
        /// </summary>
        public bool Update(MaterialEarlyWarn obj)
        {
            string sql = @"update UT_MaterialEarlyWarn set Qty=@Qty,EarlyWarnTime=@EarlyWarnTime,OverdueTime=@OverdueTime,ModifyUserID=@ModifyUserID,
                ModifyTime=@ModifyTime where MtrCode=@MtrCode and Werks=@Werks";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@Qty", DbType.Decimal, obj.Qty);
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.String, obj.MtrCode);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@OverdueTime", DbType.Int32, obj.OverdueTime);
                    db.AddInParameter(dbCommand, "@ModifyUserID", DbType.String, obj.UserId);
                    // ModifyTime comes from obj.CreateTime, so the caller must place the
                    // modification time there.
                    db.AddInParameter(dbCommand, "@ModifyTime", DbType.DateTime, obj.CreateTime);
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same update as Update, applied to SMT_MaterialEarlyWarn and keyed by the same plant and
        /// material pair.
        /// </summary>
        public bool UpdateSmt(MaterialEarlyWarn obj)
        {
            string sql = @"update SMT_MaterialEarlyWarn set Qty=@Qty,EarlyWarnTime=@EarlyWarnTime,OverdueTime=@OverdueTime,ModifyUserID=@ModifyUserID,
                ModifyTime=@ModifyTime where MtrCode=@MtrCode and Werks=@Werks";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@Qty", DbType.Decimal, obj.Qty);
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.String, obj.MtrCode);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@OverdueTime", DbType.Int32, obj.OverdueTime);
                    db.AddInParameter(dbCommand, "@ModifyUserID", DbType.String, obj.UserId);
                    db.AddInParameter(dbCommand, "@ModifyTime", DbType.DateTime, obj.CreateTime);
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the UT_ setting with this RowID, returning false when none exists.
        /// </summary>
        public bool Delete(Guid RowID)
        {
            string sql = @"delete from UT_MaterialEarlyWarn where RowID=@RowID";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@RowID", DbType.Guid, RowID);
                    return db.ExecuteNonQuery(dbCommand) > 0;

                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes the SMT_ setting with this RowID. A RowID taken from Get rather than GetSmt
        /// matches nothing here and returns false.
        /// </summary>
        public bool DeleteSmt(Guid RowID)
        {
            string sql = @"delete from SMT_MaterialEarlyWarn where RowID=@RowID";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@RowID", DbType.Guid, RowID);
                    return db.ExecuteNonQuery(dbCommand) > 0;

                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sums Qty over all S_RawStockInDetail rows per PrdType and returns the settings whose Qty
        /// is at least that sum. For example, a setting with Qty 100 and stock rows of 40 and 50
        /// gives SumQty 90 and is returned, while rows of 60 and 50 give 110 and it is not. A
        /// material with no stock rows is never returned because of the inner join.
        /// </summary>
        public IList<MaterialEarlyWarn> GetDetail(string Werks, string MtrCode)
        {
            IList<MaterialEarlyWarn> lst = new List<MaterialEarlyWarn>();
            // The subquery groups by PrdType only, so the Werks filter appended below narrows the
            // settings (a.Werks) but not the summed stock.
            string sql = @"select a.Werks,a.MtrCode,a.MtrName,a.Qty,b.SumQty from UT_MaterialEarlyWarn as a 
                inner join (select PrdType,SUM(Qty) as SumQty from S_RawStockInDetail group by PrdType) as b 
                on a.MtrCode=b.PrdType where a.Qty>=b.SumQty";
            // The query already has a WHERE condition (a.Qty>=b.SumQty), so the filters are
            // appended with " and " without a 1=1 placeholder.
            bool result1 = !string.IsNullOrEmpty(Werks);
            if (result1)
            {
                sql += " and a.Werks=@Werks";
            }
            bool result2 = !string.IsNullOrEmpty(MtrCode);
            if (result2)
            {
                sql += " and a.MtrCode=@MtrCode";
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
                        db.AddInParameter(dbCommand, "@MtrCode", DbType.String, MtrCode);
                    }
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            // Only Werks, MtrCode, MtrName, Qty and SumQty are filled; RowID, the
                            // periods, UserName and CreateTime keep their default values on these
                            // objects.
                            MaterialEarlyWarn obj = new MaterialEarlyWarn();
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.MtrCode = ReaderHelper.GetValue<string>(dataReader, "MtrCode");
                            obj.MtrName = ReaderHelper.GetValue<string>(dataReader, "MtrName");
                            obj.Qty = ReaderHelper.GetValue<decimal>(dataReader, "Qty");
                            obj.SumQty = ReaderHelper.GetValue<decimal>(dataReader, "SumQty");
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
        /// 获取物料名称
        /// </summary>
        /// <param name="Werks"></param>
        /// <param name="MtrCode"></param>
        /// <returns></returns>
        public string GetMtrName(string Werks, string MtrCode)
        {
            // "top 1" without ORDER BY returns an arbitrary row when several share the plant and
            // code. string.Empty, not null, is returned when none match.
            string sql = @"select top 1 MtrName from UT_MaterialData where Werks=@Werks and MtrCode=@MtrCode";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, Werks);
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.String, MtrCode);
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        if (dataReader.Read())
                        {
                            return ReaderHelper.GetValue<string>(dataReader, "MtrName");
                        }
                        else
                            return string.Empty;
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
