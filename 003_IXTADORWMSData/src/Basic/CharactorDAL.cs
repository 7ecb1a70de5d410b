/*
 * Reads and writes role records in T_Charactor, and looks up a user's role through T_User, using
 * the db object inherited from BaseDAL. Each method builds a parameterised SQL command and runs
 * it, and the command and any reader are disposed before the method returns. Query results are
 * mapped onto Charactor objects through ReaderHelper.GetValue. The two duplicate checks skip the
 * record's own row when it already has a RowID. Add, update and delete report success as at least
 * one affected row, and the class keeps no state of its own beyond db.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class CharactorDAL : BaseDAL
    {
        /// <summary>
        /// Returns every role, ordered by CharactorNo; an empty table gives an empty list, not
        /// null. UserType is not selected, so it keeps its default value on the returned objects.
        /// </summary>
        public IList<Charactor> Get()
        {
            IList<Charactor> list = new List<Charactor>();

            string sql = @"SELECT RowID,CharactorNo,CharactorName,CreateTime 
                            FROM T_Charactor ORDER BY CharactorNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                using (IDataReader read = db.ExecuteReader(cmd))
                {
                    while (read.Read())
                    {

                        Charactor model = new Charactor();
                        model.RowID = ReaderHelper.GetValue<Guid>(read, "RowID");
                        model.CharactorNo = ReaderHelper.GetValue<string>(read, "CharactorNo");
                        model.CharactorName = ReaderHelper.GetValue<string>(read, "CharactorName");
                        model.CreateTime = ReaderHelper.GetValue<DateTime>(read, "CreateTime");


                        list.Add(model);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 获取角色
        /// </summary>
        /// <param name="userID">工号</param>
        /// <returns></returns>
        public Charactor GetCharactor( string userID)
        {
            string sql = @" SELECT A.CharactorNo,B.CharactorName
                              FROM T_User AS A
                              INNER JOIN T_Charactor AS B ON A.CharactorNo=B.CharactorNo
                              WHERE A.UserID=@userID";
            // The model is created before the query runs, so the result is never null. A user with
            // no row, or whose CharactorNo matches no role, gets a Charactor whose fields keep
            // their defaults, and a caller must check them to tell this from a found role.
            Charactor model = new Charactor();
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@userID", DbType.String, userID);
                try
                {
                    using (IDataReader read = db.ExecuteReader(cmd))
                    {
                        // Only the first row is read; if a user matches more than one row, the
                        // others are ignored.
                        if (read.Read())
                        {
                            model.CharactorNo = ReaderHelper.GetValue<string>(read, "CharactorNo");
                            model.CharactorName = ReaderHelper.GetValue<string>(read, "CharactorName");
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return model;
            }
        }

        /// <summary>
        /// 判断角色名称是否唯一
        /// </summary>
        /// <param name="charactorName">角色名称</param>
        /// <param name="charactor">角色</param>
        /// <returns></returns>
        public bool IsExist(string charactorName, Charactor charactor)
        {
            string sql = "SELECT * FROM T_Charactor WHERE CharactorName=@CharactorName";
            // A non-empty RowID marks a record that already exists and is being edited, so its own
            // row is left out of the check. For example, saving role R1 under the name it already
            // has finds no other row and returns false. A new role with Guid.Empty is checked
            // against all rows.
            if (charactor.RowID != Guid.Empty)
                sql += " and RowID<>@RowID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@CharactorName", DbType.String, charactorName);
                // The parameter is added under the same test that extended the SQL text. Changing
                // one test without the other leaves @RowID either undeclared or unused.
                if (charactor.RowID != Guid.Empty)
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, charactor.RowID);
                try
                {
                    using (IDataReader read = db.ExecuteReader(cmd))
                    {
                        // Any row returned means another record already uses this name.
                        if (read.Read())
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 判断角色编号是否唯一
        /// </summary>
        /// <param name="vCharactorNo">角色编号</param>
        /// <param name="charactor">角色</param>
        /// <returns></returns>
        public bool IsCharactor(string vCharactorNo, Charactor charactor)
        {
            // Works like IsExist, but checks CharactorNo instead of the name, with the same rule
            // for skipping the record's own RowID.
            bool result = false;
            string sql = "select * from T_Charactor where CharactorNo=@CharactorNo";
            if (charactor.RowID != Guid.Empty)
                sql += " and RowID<>@RowID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@CharactorNo", DbType.String, vCharactorNo);
                if (charactor.RowID != Guid.Empty)
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, charactor.RowID);
                try
                {
                    using (IDataReader read = db.ExecuteReader(cmd))
                    {
                        // Read() is true when at least one other record already has this number.
                        result = read.Read();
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
        /// 添加角色
        /// </summary>
        /// <param name="charactor">角色</param>
        /// <returns></returns>
        public bool AddCharactor(Charactor charactor)
        {
            string sql = "INSERT INTO T_Charactor (RowID,CharactorNo,CharactorName,CreateTime,UserType) VALUES(@RowID,@charactorNo,@charactorName,@CreateTime,@UserType)";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    // RowID is always a new Guid, and any RowID already set on charactor is
                    // ignored. The caller therefore does not receive the stored key from this
                    // method.
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(cmd, "@charactorName", DbType.String, charactor.CharactorName);
                    db.AddInParameter(cmd, "@charactorNo", DbType.String, charactor.CharactorNo);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, charactor.CreateTime);
                    db.AddInParameter(cmd, "@UserType", DbType.String, charactor.UserType);
                    // True when the insert affected at least one row.
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        /// <param name="charactor">角色</param>
        /// <returns></returns>
        public bool Update(Charactor charactor)
        {
            // Matches the row by RowID and rewrites its number, name and creation time; UserType
            // is left unchanged. A RowID with no matching row returns false rather than throwing.
            string sql = "update T_Charactor set CharactorNo=@CharactorNo,CharactorName=@CharactorName,CreateTime=@CreateTime where RowID=@RowID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, charactor.RowID);
                    db.AddInParameter(cmd, "@CharactorNo", DbType.String, charactor.CharactorNo);
                    db.AddInParameter(cmd, "@CharactorName", DbType.String, charactor.CharactorName);
                    db.AddInParameter(cmd, "@CreateTime", DbType.DateTime, charactor.CreateTime);
                    return db.ExecuteNonQuery(cmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(Charactor obj)
        {
            // Rows are matched on both CharactorNo and CharactorName, not on RowID, so obj needs
            // both values set. If several rows share that pair, all of them are removed and the
            // result is true.
            string sql = "delete from T_Charactor where CharactorNo=@CharactorNo and CharactorName=@CharactorName";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    db.AddInParameter(cmd, "@CharactorNo", DbType.String, obj.CharactorNo);
                    db.AddInParameter(cmd, "@CharactorName", DbType.String, obj.CharactorName);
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
