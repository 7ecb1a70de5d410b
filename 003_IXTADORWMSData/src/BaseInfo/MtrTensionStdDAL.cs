/*
 * Provides create, read, update and delete for tension limits per material in UT_MtrTensionStd.
 * Each row is keyed by StdID and holds two min/max pairs, the Before and After tension values.
 * Each method runs its own command through the inherited db, with no transaction. Get by material
 * lists rows, Get by StdID returns one model plus an existence flag, and Add, Update and Delete
 * each report whether a row was affected.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.BaseInfo
{
    /// <summary>
    /// 材料张力标准数据层
    /// </summary>
    public class MtrTensionStdDAL : BaseDAL
    {
        /// <summary>
        /// 获取张力标准列表
        /// </summary>
        /// <param name="mtrCode">材料编号</param>
        /// <returns></returns>
        public IList<MtrTensionStd> Get(string mtrCode)
        {
            var lst = new List<MtrTensionStd>();
            // (1 = 1) is always true and lets the optional condition be joined with AND; {0} is
            // the slot that string.Format fills.
            var strSql = @"SELECT   StdID, MtrCode, BeforeMinTension, BeforeMaxTension, AfterMinTension, AfterMaxTension
FROM      UT_MtrTensionStd
WHERE   (1 = 1){0};";

            var hasMtr = !string.IsNullOrEmpty(mtrCode);
            // For example, mtrCode "M01" produces WHERE (1 = 1) AND MtrCode = @code, while null or
            // empty leaves only (1 = 1) and returns every row. The code itself goes in as a
            // parameter, not into the text.
            strSql = string.Format(strSql, hasMtr ? " AND MtrCode = @code" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                try
                {
                    if (hasMtr)
                        db.AddInParameter(cmd, "@code", DbType.String, mtrCode);

                    // There is no ORDER BY, so the rows come back in whatever order the server
                    // returns.
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while(reader.Read())
                        {
                            var model = new MtrTensionStd();
                            model.StdID = ReaderHelper.GetValue<Guid>(reader,"StdID");
                            model.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                            model.BeforeMinTension = ReaderHelper.GetValue<decimal>(reader, "BeforeMinTension");
                            model.BeforeMaxTension = ReaderHelper.GetValue<decimal>(reader, "BeforeMaxTension");
                            model.AfterMinTension = ReaderHelper.GetValue<decimal>(reader, "AfterMinTension");
                            model.AfterMaxTension = ReaderHelper.GetValue<decimal>(reader, "AfterMaxTension");
                            lst.Add(model);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return lst;
        }

        /// <summary>
        /// 获取详细信息
        /// </summary>
        /// <param name="stdID">标准编号</param>
        /// <returns></returns>
        public MtrTensionStd Get(Guid stdID,out bool isExists)
        {
            var model = new MtrTensionStd();
            var strSql = @"SELECT   StdID, MtrCode, BeforeMinTension, BeforeMaxTension, AfterMinTension, AfterMaxTension
FROM      UT_MtrTensionStd
WHERE   (StdID = @stdID);";

            using (DbCommand cmd = db.GetSqlStringCommand(strSql))
            {
                db.AddInParameter(cmd, "@stdID", DbType.Guid, stdID);

                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // Read() both advances to the row and reports whether it exists; only the
                        // first row is used.
                        isExists = reader.Read();
                        if(isExists)
                        {
                            model.StdID = ReaderHelper.GetValue<Guid>(reader, "StdID");
                            model.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                            model.BeforeMinTension = ReaderHelper.GetValue<decimal>(reader, "BeforeMinTension");
                            model.BeforeMaxTension = ReaderHelper.GetValue<decimal>(reader, "BeforeMaxTension");
                            model.AfterMinTension = ReaderHelper.GetValue<decimal>(reader, "AfterMinTension");
                            model.AfterMaxTension = ReaderHelper.GetValue<decimal>(reader, "AfterMaxTension");

                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return model;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(MtrTensionStd obj)
        {
            var sql = @"INSERT INTO UT_MtrTensionStd
                (StdID, MtrCode, BeforeMinTension, BeforeMaxTension, AfterMinTension, AfterMaxTension)
VALUES   (@id,@code,@bMinT,@bMaxT,@aMinT,@aMaxT);";

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.StdID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.MtrCode);
                db.AddInParameter(cmd, "@bMinT", DbType.Decimal, obj.BeforeMinTension);
                db.AddInParameter(cmd, "@bMaxT", DbType.Decimal, obj.BeforeMaxTension);
                db.AddInParameter(cmd, "@aMinT", DbType.Decimal, obj.AfterMinTension);
                db.AddInParameter(cmd, "@aMaxT", DbType.Decimal, obj.AfterMaxTension);

                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(MtrTensionStd obj)
        {
            var sql = @"UPDATE  UT_MtrTensionStd
SET         MtrCode = @code, BeforeMinTension = @bMinT, BeforeMaxTension = @bMaxT, AfterMinTension = @aMinT, 
                AfterMaxTension = @aMaxT
WHERE   (StdID = @id);";

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.StdID);
                db.AddInParameter(cmd, "@code", DbType.String, obj.MtrCode);
                db.AddInParameter(cmd, "@bMinT", DbType.Decimal, obj.BeforeMinTension);
                db.AddInParameter(cmd, "@bMaxT", DbType.Decimal, obj.BeforeMaxTension);
                db.AddInParameter(cmd, "@aMinT", DbType.Decimal, obj.AfterMinTension);
                db.AddInParameter(cmd, "@aMaxT", DbType.Decimal, obj.AfterMaxTension);

                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(MtrTensionStd obj)
        {
            var sql = @"Delete From UT_MtrTensionStd WHERE StdID = @id;";

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.StdID);

                try
                {
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
