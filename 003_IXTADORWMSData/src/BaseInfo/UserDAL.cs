/*
 * Reads and writes user accounts in T_User, their role rows in T_UserRole and supplier-side
 * accounts in S_User, through the db object inherited from BaseDAL. Each method builds one SQL
 * text, binds its inputs as named parameters, runs it, and then either maps reader rows into User
 * objects through ReaderHelper.GetValue or turns the affected-row count into a bool. Nothing is
 * kept between calls apart from the inherited db, and every command and reader is disposed by its
 * using block before the method returns. GetUserID(string) packs each name as "name|id", and
 * UpdateCharactorNo splits grid cells of that shape back into their two parts.
 */
using System;
using System.Collections.Generic;
using IXTADOR.WMS.Entity;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;

namespace IXTADOR.WMS.Data.BaseInfo
{
    /// <summary>
    /// Data access for users; each public method runs its own command, so callers can use them in
    /// any order.
    /// </summary>
    public class UserDAL : BaseDAL
    {
        /// <summary>
        /// 获取用户集合
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public IList<User> Get(string userID, string userName)
        {
            // Starts empty, so a query with no matches returns an empty list rather than null.
            IList<User> list = new List<User>();
            // The {0} and {1} slots take optional filters; the leading (1 = 1) lets each filter be
            // appended with AND whether or not the other is present.
            string sql = @"SELECT     A.UserID, A.UserName, A.LastLoginTime, A.CharactorNo, B.CharactorName, A.Gender, A.EmployeeType, A.PhoneNo, A.DeptNo, A.DeptName, A.Post, A.Hiredate, A.Leavedate
FROM         T_User AS A INNER JOIN
                      T_Charactor AS B ON A.CharactorNo = B.CharactorNo
WHERE     (1 = 1){0}{1}
ORDER BY A.CreateTime DESC";
            // Null and empty are treated alike: either one leaves that filter out entirely.
            bool existID = !string.IsNullOrEmpty(userID);
            bool existName = !string.IsNullOrEmpty(userName);
            // Example: userID null and userName "Li" gives WHERE (1 = 1) AND (A.UserName = @name),
            // and with both empty only (1 = 1) remains, so every user is returned.
            sql = string.Format(sql, existID ? " AND (A.UserID = @id)" : string.Empty, existName ? " AND (A.UserName = @name)" : string.Empty);
            // Each parameter is bound only when its clause was added above, so the SQL
            // placeholders and the bound parameters always match.
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                if (existID) { db.AddInParameter(dbCommand, "@id", DbType.String, userID); }
                if (existName) { db.AddInParameter(dbCommand, "@name", DbType.String, userName); }
                // The inner join with T_Charactor drops any user whose CharactorNo has no matching
                // role row, so such users never appear in this list.
                using (IDataReader dr = db.ExecuteReader(dbCommand))
                {
                    while (dr.Read())
                    {
                        User obj = new User();
                        // Each column is read by name through ReaderHelper.GetValue, so the names
                        // used here must match the SELECT list above.
                        obj.UserID = ReaderHelper.GetValue<string>(dr, "UserID");
                        obj.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                        obj.LastLoginTime = ReaderHelper.GetValue<DateTime>(dr, "LastLoginTime");
                        obj.CharactorNo = ReaderHelper.GetValue<string>(dr, "CharactorNo");
                        obj.CharactorName = ReaderHelper.GetValue<string>(dr, "CharactorName");
                        obj.Gender = ReaderHelper.GetValue<string>(dr, "Gender");
                        obj.EmployeeType = ReaderHelper.GetValue<string>(dr, "EmployeeType");
                        obj.PhoneNo = ReaderHelper.GetValue<string>(dr, "PhoneNo");
                        obj.DeptNo = ReaderHelper.GetValue<string>(dr, "DeptNo");
                        obj.DeptName = ReaderHelper.GetValue<string>(dr, "DeptName");
                        obj.Post = ReaderHelper.GetValue<string>(dr, "Post");
                        obj.Hiredate = ReaderHelper.GetValue<DateTime>(dr, "Hiredate");
                        // Leavedate is read as a string, while Hiredate above is read as a
                        // DateTime.
                        obj.Leavedate = ReaderHelper.GetValue<string>(dr, "Leavedate");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 根据条件查询用户
        /// </summary>
        /// <param name="loginCode"></param>
        /// <param name="loginPwd"></param>
        /// <param name="isExists">是否存在该用户</param>
        /// <returns></returns>
        public User Get(string loginCode, string loginPwd, out bool isExists)
        {
            // The object is created before the query runs, so a failed lookup still returns a
            // non-null User whose fields are unset; callers must check isExists.
            User obj = new User();
            // Matches on account code and password together; TOP (1) limits the result to at most
            // one row even if more rows match.
            string sql = @"SELECT     TOP (1) U.UserName, U.LastLoginTime, U.CharactorNo, T.CharactorName
FROM         T_User AS U INNER JOIN
                      T_Charactor AS T ON U.CharactorNo = T.CharactorNo
WHERE     (U.UserID = @code) AND (U.Password = @pwd)";
            // The password is compared exactly as passed. ResetPwd stores a value produced by
            // GetHash, so after a reset loginPwd must equal that stored value to match.
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@code", DbType.String, loginCode);
                db.AddInParameter(dbCommand, "@pwd", DbType.String, loginPwd);
                using (IDataReader dr = db.ExecuteReader(dbCommand))
                {
                    // The out flag is set only from this single Read call; whether a row exists
                    // decides both the flag and whether any field below is filled.
                    isExists = dr.Read();
                    if (isExists)
                    {
                        // UserID is copied from the input rather than read back, because the
                        // SELECT list does not include it.
                        obj.UserID = loginCode;
                        obj.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                        obj.LastLoginTime = ReaderHelper.GetValue<DateTime>(dr, "LastLoginTime");
                        obj.CharactorNo = ReaderHelper.GetValue<string>(dr, "CharactorNo");
                        obj.CharactorName = ReaderHelper.GetValue<string>(dr, "CharactorName");
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Login check that also requires a T_UserRole row for the given resource; a correct
        /// password with no such role row gives isExists false.
        /// </summary>
        public User GetByRes(string loginCode, string loginPwd, int resourceID, out bool isExists)
        {
            User obj = new User();
            // The join with T_UserRole filters on ResourceID, so the query finds a row only when
            // the user holds that resource.
            string sql = @"SELECT TOP (1) A.UserName, A.LastLoginTime
FROM T_User AS A INNER JOIN
      T_UserRole AS B ON A.UserID = B.UserID
WHERE (A.UserID = @code) AND (A.Password = @pwd) AND (B.ResourceID = @resID);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@code", DbType.String, loginCode);
                db.AddInParameter(dbCommand, "@pwd", DbType.String, loginPwd);
                db.AddInParameter(dbCommand, "@resID", DbType.Int32, resourceID);
                using (IDataReader dr = db.ExecuteReader(dbCommand))
                {
                    isExists = dr.Read();
                    if (isExists)
                    {
                        // Unlike the other login Get, this one also copies the supplied password
                        // into the returned object.
                        obj.UserID = loginCode;
                        obj.Password = loginPwd;
                        obj.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                        obj.LastLoginTime = ReaderHelper.GetValue<DateTime>(dr, "LastLoginTime");
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Add(User obj)
        {
            // CreateTime and LastLoginTime both take the database server's clock at insert time,
            // not the client's.
            string sql = @"INSERT INTO T_User
                (UserID, UserName, Password, Remark, CreateTime, LastLoginTime, CharactorNo)
VALUES   (@id,@name,@pwd,@remark, GETDATE(), GETDATE(),@cNo);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, obj.UserID);
                db.AddInParameter(dbCommand, "@name", DbType.String, obj.UserName);
                db.AddInParameter(dbCommand, "@pwd", DbType.String, obj.Password);
                db.AddInParameter(dbCommand, "@remark", DbType.String, obj.Remark);
                db.AddInParameter(dbCommand, "@cNo", DbType.String, obj.CharactorNo);
                // The result is true when at least one row was inserted; a database error is
                // thrown to the caller rather than turned into false.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(User obj)
        {
            // Besides name, remark and role, this also sets CreateTime to the current server time.
            // Get and GetDetail sort by CreateTime descending, so an edited user moves to the top
            // of those lists.
            string sql = @"UPDATE  T_User
SET         UserName = @name, Remark = @remark, CreateTime = GETDATE(),CharactorNo=@charactorNo 
WHERE   (UserID = @id);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, obj.UserID);
                db.AddInParameter(dbCommand, "@name", DbType.String, obj.UserName);
                db.AddInParameter(dbCommand, "@remark", DbType.String, obj.Remark);
                db.AddInParameter(dbCommand, "@charactorNo", DbType.String, obj.CharactorNo);
                // False means no row had this UserID; the password and the other columns are left
                // unchanged.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 修改登录时间
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateLoginTime(User obj)
        {
            string sql = "UPDATE T_User SET LastLoginTime = GETDATE() WHERE   (UserID = @id);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, obj.UserID);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 修改登录密码
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="oldPwd"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        public bool ChangePwd(string userID, string oldPwd, string newPwd)
        {
            // The old password is part of the WHERE clause, so a wrong old password and an unknown
            // user both give zero affected rows and therefore false.
            string sql = @"UPDATE T_User SET Password = @new WHERE (UserID = @id) AND (Password = @old);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, userID);
                db.AddInParameter(dbCommand, "@new", DbType.String, newPwd);
                db.AddInParameter(dbCommand, "@old", DbType.String, oldPwd);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 重设登录密码
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool ResetPwd(string userID)
        {
            // Overwrites the password without checking the old one.
            string sql = @"UPDATE T_User SET Password = @defaultPwd WHERE (UserID = @id);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, userID);
                //默认密码转化为哈希值存储
                string defaultPwd = IXTADOR.WMS.Common._DataFun._String.GetHash("abc123");
                db.AddInParameter(dbCommand, "@defaultPwd", DbType.String, defaultPwd);
                // True only when a row with this UserID exists.
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        //修改快捷码
        public bool ChangeShortCode(User usr)
        {
            string sql = @"UPDATE T_User SET ShortCode = @code WHERE (UserID = @id);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, usr.UserID);
                db.AddInParameter(dbCommand, "@code", DbType.String, usr.ShortCode);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(User obj)
        {
            // Removes only the T_User row; this method does not touch T_UserRole rows for the same
            // UserID.
            string sql = "Delete From T_User WHERE (UserID = @id);";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@id", DbType.String, obj.UserID);
                return db.ExecuteNonQuery(dbCommand) > 0;
            }
        }

        /// <summary>
        /// 复制用户的权限（角色）
        /// </summary>
        /// <param name="sourceUserID">源用户账户</param>
        /// <param name="targetUserID">目标用户账户</param>
        /// <returns></returns>
        public bool CopyRoleRight(string sourceUserID, string targetUserID)
        {
            // Two statements run in order in one batch: first the target's existing role rows are
            // cleared, then the source's rows are copied with the target's ID. If the source has
            // no roles, the target ends up with none.
            string sql = @"Delete From T_UserRole Where UserID = @targetUserID;
Insert into T_UserRole (UserID, ResourceID)
Select @targetUserID, ResourceID 
From T_UserRole 
WHERE UserID = @sourceUserID;;";

            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(dbCommand, "@targetUserID", DbType.String, targetUserID);
                db.AddInParameter(dbCommand, "@sourceUserID", DbType.String, sourceUserID);
                try
                {
                    // The row count comes from the whole batch, so deleting the target's old rows
                    // alone can make this true even when nothing was inserted.
                    return db.ExecuteNonQuery(dbCommand) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 油漆车间 ： 获取在职员工名
        /// </summary>
        /// <returns></returns>
        public IList<User> GetUserID(string vEmployeeType)
        {
            IList<User> list = new List<User>();
            // Only rows whose State equals the fixed literal are returned; the employee-type
            // filter is appended after it with AND.
            string sql = "select UserID,UserName from T_User where State='在职人员'";
            bool existEmployeeType = !string.IsNullOrEmpty(vEmployeeType);
            if (existEmployeeType)
            {
                // Two leading spaces keep the appended clause separate from the literal before it.
                sql = sql + "  and EmployeeType=@EmployeeType";//员工类型
            }
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    if (existEmployeeType) { db.AddInParameter(dbCommand, "@EmployeeType", DbType.String, vEmployeeType); }
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User usr = new User();
                            // The display name is built as "name|id", e.g. "Li|U001".
                            // UpdateCharactorNo later splits grid cells of this form on '|', so
                            // the two formats must stay in step.
                            usr.UserName = ReaderHelper.GetValue<string>(dr, "UserName") + "|" + ReaderHelper.GetValue<string>(dr, "UserID");
                            usr.UserID = ReaderHelper.GetValue<string>(dr, "UserID");
                            list.Add(usr);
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
        /// 获取全部员工名
        /// </summary>
        /// <returns></returns>
        public IList<User> GetUserID()
        {
            IList<User> list = new List<User>();
            // No filter and no ORDER BY, so every user is returned in whatever order the database
            // produces.
            string sql = "select UserID,UserName from T_User";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User usr = new User();
                            // Unlike the overload above, the plain name is kept here with no "|id"
                            // suffix.
                            usr.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                            usr.UserID = ReaderHelper.GetValue<string>(dr, "UserID");
                            list.Add(usr);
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
        /// 油漆车间 ：根据条件判断该用户，在系统中，是否存在
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool GetByUserID(string UserName, string UserID)
        {
            // True only when a row has the given name and ID together and also has the fixed State
            // value; a user with any other State counts as absent.
            string sql = "select UserID,UserName from T_User where State='在职人员' and UserName=@UserName and UserID=@UserID";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@UserName", DbType.String, UserName);
                    db.AddInParameter(dbCommand, "@UserID", DbType.String, UserID);
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        // Returns as soon as the first row is read, so duplicate matches make no
                        // difference.
                        return dr.Read();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 油漆车间 ：修改 用户职务 字段
        /// </summary>
        /// <param name="vCharactorNo"></param>
        /// <param name="dgvData"></param>
        public void UpdateCharactorNo(string vCharactorNo, DataGridView dgvData)
        {
            string sql = "update T_User set CharactorNo=@CharactorNo where UserID=@UserID and UserName=@UserName";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    // The three parameters are added once without values and then refilled for
                    // each grid row, so one command object serves every update in the loop.
                    db.AddInParameter(dbCommand, "@CharactorNo", DbType.String);
                    db.AddInParameter(dbCommand, "@UserID", DbType.String);
                    db.AddInParameter(dbCommand, "@UserName", DbType.String);
                    foreach (DataGridViewRow item in dgvData.Rows)
                    {
                        // Column 1 of each row must hold text in "name|id" form. Example:
                        // "Li|U001" splits into str[0] "Li" and str[1] "U001".
                        string[] str = item.Cells[1].Value.ToString().Split(new char[] { '|' });
                        dbCommand.Parameters["@CharactorNo"].Value = vCharactorNo;
                        dbCommand.Parameters["@UserName"].Value = str[0].ToString();
                        dbCommand.Parameters["@UserID"].Value = str[1].ToString();
                        // Each row is updated by its own call with no transaction; a failure
                        // partway leaves the earlier rows already changed, and the row counts are
                        // not checked.
                        db.ExecuteNonQuery(dbCommand);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 油漆车间 ： 详细
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="dgvData"></param>
        /// <returns></returns>
        public IList<User> GetDetail(string UserName, DataGridView dgvData)
        {
            IList<User> list = new List<User>();
            // Same query as Get with no filters, so the result matches Get(null, null); neither
            // argument of this method is used to build the SQL.
            string sql = @"SELECT     A.UserID, A.UserName, A.LastLoginTime, A.CharactorNo, B.CharactorName, A.Gender, A.EmployeeType, A.PhoneNo, A.DeptNo, A.DeptName, A.Post, A.Hiredate, A.Leavedate
FROM         T_User AS A INNER JOIN
                      T_Charactor AS B ON A.CharactorNo = B.CharactorNo
WHERE     (1 = 1)
ORDER BY A.CreateTime DESC";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                using (IDataReader dr = db.ExecuteReader(dbCommand))
                {
                    while (dr.Read())
                    {
                        User obj = new User();
                        obj.UserID = ReaderHelper.GetValue<string>(dr, "UserID");
                        obj.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                        obj.LastLoginTime = ReaderHelper.GetValue<DateTime>(dr, "LastLoginTime");
                        obj.CharactorNo = ReaderHelper.GetValue<string>(dr, "CharactorNo");
                        obj.CharactorName = ReaderHelper.GetValue<string>(dr, "CharactorName");
                        obj.Gender = ReaderHelper.GetValue<string>(dr, "Gender");
                        obj.EmployeeType = ReaderHelper.GetValue<string>(dr, "EmployeeType");
                        obj.PhoneNo = ReaderHelper.GetValue<string>(dr, "PhoneNo");
                        obj.DeptNo = ReaderHelper.GetValue<string>(dr, "DeptNo");
                        obj.DeptName = ReaderHelper.GetValue<string>(dr, "DeptName");
                        obj.Post = ReaderHelper.GetValue<string>(dr, "Post");
                        obj.Hiredate = ReaderHelper.GetValue<DateTime>(dr, "Hiredate");
                        obj.Leavedate = ReaderHelper.GetValue<string>(dr, "Leavedate");
                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 采购 : 供方端用户账户
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public IList<User> GetSupplierUser(string UserID, string UserName)
        {
            IList<User> list = new List<User>();
            // Reads the separate S_User table of supplier accounts, capped at 1000 rows by TOP
            // with no ORDER BY.
            string sql = "select Top 1000 UserID,Password,UserName,CreateTime,LinkName,LinkPhone from S_User";
            // The three branches cover ID only, name only, and both; when both are empty no WHERE
            // is added and the capped list of all rows is returned.
            if (!string.IsNullOrEmpty(UserID) && string.IsNullOrEmpty(UserName))
            {
                sql += " where UserID Like @UserID";
            }
            else if (string.IsNullOrEmpty(UserID) && !string.IsNullOrEmpty(UserName))
            {
                sql += " where UserName Like @UserName";
            }
            else if (!string.IsNullOrEmpty(UserID) && !string.IsNullOrEmpty(UserName))
            {
                sql += " where UserID Like @UserID and UserName Like @UserName";
            }
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    // Each value is wrapped in % on both sides for a substring match, e.g. "ab"
                    // becomes "%ab%" and matches "xaby".
                    if (!string.IsNullOrEmpty(UserID)) { db.AddInParameter(dbCommand, "@UserID", DbType.String, "%" + UserID + "%"); }
                    if (!string.IsNullOrEmpty(UserName)) { db.AddInParameter(dbCommand, "@UserName", DbType.String, "%" + UserName + "%"); }
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User obj = new User();
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(dr, "CreateTime");
                            obj.UserName = ReaderHelper.GetValue<string>(dr, "UserName");
                            obj.Password = ReaderHelper.GetValue<string>(dr, "Password");
                            obj.UserID = ReaderHelper.GetValue<string>(dr, "UserID");
                            // S_User has no PhoneNo or CharactorName columns, so LinkPhone is
                            // stored in PhoneNo and LinkName in CharactorName; callers must read
                            // these fields with that meaning.
                            obj.PhoneNo = ReaderHelper.GetValue<string>(dr, "LinkPhone");
                            obj.CharactorName = ReaderHelper.GetValue<string>(dr, "LinkName");
                            list.Add(obj);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }

        /// <summary>
        /// 采购 : 判断供方客户端用户账户是否存在
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool CheckUser(string userid)
        {
            // Checks existence in S_User only, not in T_User.
            string sql = "select UserID from S_User where UserID=@UserID";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@UserID", DbType.String, userid);
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        return dr.Read();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 获取所有的所属部门
        /// </summary>
        /// <returns></returns>
        public IList<User> getDeptName()
        {
            IList<User> list = new List<User>();
            // DISTINCT gives one entry per department. Rows with no DeptName collapse into a
            // single null entry, which SQL Server sorts first in ascending order.
            string sql = "SELECT distinct DeptName FROM T_User order by DeptName asc";
            using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
            {
                try
                {
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User obj = new User();
                            obj.DeptName = ReaderHelper.GetValue<string>(dr, "DeptName");
                            list.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }

            return list;
        }
        /// <summary>
        /// 获取职务
        /// </summary>
        /// <returns></returns>
        public IList<User> getPost()
        {
            IList<User> list = new List<User>();
            // Unlike getGender, nulls are not filtered out, so a user with no Post can add one
            // empty entry to the list.
            string sql = "select distinct Post from T_User order by Post asc";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User obj = new User();
                            obj.Post = ReaderHelper.GetValue<string>(dr, "Post");
                            list.Add(obj);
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
        /// 获取性别
        /// </summary>
        /// <returns></returns>
        public IList<User> getGender()
        {
            IList<User> list = new List<User>();
            // The IS NOT NULL filter keeps users with no Gender out of the list; no ORDER BY is
            // given, so the order is not fixed.
            string sql = "select distinct Gender from T_User where Gender is not null   " ;
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    using (IDataReader dr = db.ExecuteReader(dbCommand))
                    {
                        while (dr.Read())
                        {
                            User obj = new User();
                            obj.Gender = ReaderHelper.GetValue<string>(dr, "Gender");
                            list.Add(obj);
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
