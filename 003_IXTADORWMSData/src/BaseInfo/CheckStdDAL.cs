/*
 * Reads and writes inspection-standard rows in the UT_CheckStd table, mapping each row to a
 * CheckStd with one tolerance column per property. The list query can narrow by standard type, and
 * the single-row query reports through an out flag whether the ID was found. Add, Update and
 * Delete each send one parameterised statement through the inherited db object and report whether
 * any row changed. Update and Delete find the row by StdID alone, so callers must carry that key
 * over from an earlier read or insert.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.BaseInfo
{
    /// <summary>
    /// 检测标准
    /// </summary>
    public class CheckStdDAL : BaseDAL
    {
        /// <summary>
        /// 获取检测标准
        /// </summary>
        /// <param name="stdType">0-成品检测,1-半制品检测</param>
        /// <returns></returns>
        public IList<CheckStd> Get(int stdType)
        {
            // Starts empty and is returned as it is when nothing matches, so callers get an empty
            // list and never null.
            IList<CheckStd> result = new List<CheckStd>();

            // The always-true (1 = 1) gives the optional filter a WHERE clause to join with AND,
            // so the string stays valid whether or not {0} is filled.
            string sql = @"SELECT   StdID, StdName, XOffset, YOffset, VFOffset, WLDOffset, LiangDuOffsetRate, SeWenOffset, XianZhiOffset, StdType
FROM      UT_CheckStd
WHERE   (1 = 1){0};";

            // A negative stdType turns off the type filter and returns every standard. For
            // example, -1 leaves {0} empty, while 1 appends " AND StdType = @stdType" and returns
            // only the type-1 rows.
            sql = string.Format(sql, stdType >= 0 ? " AND StdType = @stdType" : string.Empty);

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    // The parameter is bound under the same test that added it to the SQL, so the
                    // statement and its parameter list always match.
                    if (stdType >= 0)
                    {
                        db.AddInParameter(cmd, "@stdType", DbType.Int32, stdType);
                    }

                    using (IDataReader dr = db.ExecuteReader(cmd))
                    {
                        while (dr.Read())
                        {
                            // Each row gets a new CheckStd with all ten selected columns copied
                            // into it, so the caller can change items without one row's values
                            // reaching another.
                            CheckStd model = new CheckStd();
                            model.StdID = ReaderHelper.GetValue<Guid>(dr, "StdID");
                            model.StdName = ReaderHelper.GetValue<string>(dr, "StdName");
                            model.XOffset = ReaderHelper.GetValue<decimal>(dr, "XOffset");
                            model.YOffset = ReaderHelper.GetValue<decimal>(dr, "YOffset");
                            model.VFOffset = ReaderHelper.GetValue<decimal>(dr, "VFOffset");
                            model.WLDOffset = ReaderHelper.GetValue<decimal>(dr, "WLDOffset");
                            model.LiangDuOffsetRate = ReaderHelper.GetValue<decimal>(dr, "LiangDuOffsetRate");
                            model.SeWenOffset = ReaderHelper.GetValue<decimal>(dr, "SeWenOffset");
                            model.XianZhiOffset = ReaderHelper.GetValue<decimal>(dr, "XianZhiOffset");
                            model.StdType = ReaderHelper.GetValue<int>(dr, "StdType");
                            result.Add(model);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取产品规则
        /// </summary>
        /// <param name="stdID">规则ID</param>
        /// <param name="isExists">是否存在</param>
        /// <returns></returns>
        public CheckStd Get(Guid stdID, out bool isExists)
        {
            // Starts as an empty CheckStd, so a missing ID still returns an object rather than
            // null; isExists is what tells a hit from a miss.
            CheckStd result = new CheckStd();

            string sql = @"SELECT   StdID, StdName, XOffset, YOffset, VFOffset, WLDOffset, LiangDuOffsetRate, SeWenOffset, XianZhiOffset, StdType
FROM      UT_CheckStd
WHERE   (StdID = @id);";

            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    db.AddInParameter(cmd, "@id", DbType.Guid, stdID);

                    using (IDataReader dr = db.ExecuteReader(cmd))
                    {
                        // Only the first row is read, because StdID is matched by equality;
                        // isExists is set before any field is copied, so it is assigned on every
                        // path that returns normally.
                        isExists = dr.Read();
                        if (isExists)
                        {
                            result.StdID = ReaderHelper.GetValue<Guid>(dr, "StdID");
                            result.StdName = ReaderHelper.GetValue<string>(dr, "StdName");
                            result.XOffset = ReaderHelper.GetValue<decimal>(dr, "XOffset");
                            result.YOffset = ReaderHelper.GetValue<decimal>(dr, "YOffset");
                            result.VFOffset = ReaderHelper.GetValue<decimal>(dr, "VFOffset");
                            result.WLDOffset = ReaderHelper.GetValue<decimal>(dr, "WLDOffset");
                            result.LiangDuOffsetRate = ReaderHelper.GetValue<decimal>(dr, "LiangDuOffsetRate");
                            result.SeWenOffset = ReaderHelper.GetValue<decimal>(dr, "SeWenOffset");
                            result.XianZhiOffset = ReaderHelper.GetValue<decimal>(dr, "XianZhiOffset");
                            result.StdType = ReaderHelper.GetValue<int>(dr, "StdType");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return result;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(CheckStd obj)
        {
            // The caller supplies StdID, so a new Guid must be set on obj before the call; the
            // insert does not create one.
            string sql = @"INSERT INTO UT_CheckStd
                (StdID, StdName, XOffset, YOffset, VFOffset, WLDOffset, LiangDuOffsetRate, SeWenOffset, XianZhiOffset, StdType)
VALUES   (@stdID,@stdName,@x,@y,@vf,@wld,@ld,@sw,@xz,@t);";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@stdID", DbType.Guid, obj.StdID);
                db.AddInParameter(cmd, "@stdName", DbType.String, obj.StdName);
                db.AddInParameter(cmd, "@x", DbType.Decimal, obj.XOffset);
                db.AddInParameter(cmd, "@y", DbType.Decimal, obj.YOffset);
                db.AddInParameter(cmd, "@vf", DbType.Decimal, obj.VFOffset);
                db.AddInParameter(cmd, "@wld", DbType.Decimal, obj.WLDOffset);
                db.AddInParameter(cmd, "@ld", DbType.Decimal, obj.LiangDuOffsetRate);
                db.AddInParameter(cmd, "@sw", DbType.Decimal, obj.SeWenOffset);
                db.AddInParameter(cmd, "@xz", DbType.Decimal, obj.XianZhiOffset);
                db.AddInParameter(cmd, "@t", DbType.Int32, obj.StdType);
                try
                {
                    // True when the insert wrote at least one row; database errors propagate to
                    // the caller unchanged.
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(CheckStd obj)
        {
            // Every column except StdID is overwritten from obj, so a caller that changes one
            // field must pass a fully loaded object or the other columns are replaced too.
            string sql = @"UPDATE  UT_CheckStd
SET         StdName = @stdName, XOffset = @x, YOffset = @y, VFOffset = @vf, WLDOffset = @wld, LiangDuOffsetRate = @ld, 
                SeWenOffset = @sw, XianZhiOffset = @xz, StdType = @t
WHERE   (StdID = @stdID);";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@stdID", DbType.Guid, obj.StdID);
                db.AddInParameter(cmd, "@stdName", DbType.String, obj.StdName);
                db.AddInParameter(cmd, "@x", DbType.Decimal, obj.XOffset);
                db.AddInParameter(cmd, "@y", DbType.Decimal, obj.YOffset);
                db.AddInParameter(cmd, "@vf", DbType.Decimal, obj.VFOffset);
                db.AddInParameter(cmd, "@wld", DbType.Decimal, obj.WLDOffset);
                db.AddInParameter(cmd, "@ld", DbType.Decimal, obj.LiangDuOffsetRate);
                db.AddInParameter(cmd, "@sw", DbType.Decimal, obj.SeWenOffset);
                db.AddInParameter(cmd, "@xz", DbType.Decimal, obj.XianZhiOffset);
                db.AddInParameter(cmd, "@t", DbType.Int32, obj.StdType);
                try
                {
                    // False means no row had this StdID; nothing is inserted in that case.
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
        public bool Delete(CheckStd obj)
        {
            // Only obj.StdID is used, so the other properties of obj can be left empty; an unknown
            // ID makes the method return false.
            string sql = "Delete From UT_CheckStd WHERE StdID = @id;";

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
