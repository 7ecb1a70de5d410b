/*
 * Maintains the links between users or roles and resources. It reads the resources granted to a
 * role, bulk-inserts user-to-resource rows into T_UserRole, and removes all rows of one user.
 * Delete and BatchAdd each run and commit on their own, with no shared transaction between them.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data
{
    public class UserRoleDAL : BaseDAL
    {
        /// <summary>
        /// 获取当前角色具有的权限
        /// </summary>
        /// <param name="CharactorNo"></param>
        /// <returns></returns>
        public IList<UserRole> Get(string CharactorNo)
        {
            IList<UserRole> list = new List<UserRole>();
            // Role grants live in T_CharactorRole and ResourceNo comes from the joined T_Resource
            // row. CharactorNo is copied from the argument rather than read from the row.
            string sqlString = @"select a.ID,a.ResourceID,b.ResourceNo from T_CharactorRole as a inner join T_Resource as b on a.ResourceID=b.ID 
                    where a.CharactorNo=@CharactorNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@CharactorNo", DbType.String, CharactorNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            var charactorRole = new UserRole();
                            charactorRole.ID = ReaderHelper.GetValue<int>(reader, "ID");
                            charactorRole.CharactorNo = CharactorNo;
                            charactorRole.ResourceID = ReaderHelper.GetValue<int>(reader, "ResourceID");
                            charactorRole.ResourceNo = ReaderHelper.GetValue<string>(reader, "ResourceNo");
                            list.Add(charactorRole);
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
        /// 批量添加
        /// </summary>
        /// <param name="list"></param>
        public void BatchAdd(IList<UserRole> list)
        {
            // The connection from db is cast to SqlConnection because SqlBulkCopy requires one. It
            // is opened only when it is closed.
            using (SqlConnection conn = db.CreateConnection() as SqlConnection)
            {
                if (conn.State == System.Data.ConnectionState.Closed)
                {
                    conn.Open();
                }
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                {
                    // Only UserID and ResourceID are mapped, so other columns of the table built
                    // from list are not copied. That table must contain columns with these two
                    // names.
                    SqlBulkCopyColumnMapping sbcm = new SqlBulkCopyColumnMapping("UserID", "UserID");
                    bulkCopy.ColumnMappings.Add(sbcm);
                    SqlBulkCopyColumnMapping sbcm1 = new SqlBulkCopyColumnMapping("ResourceID", "ResourceID");
                    bulkCopy.ColumnMappings.Add(sbcm1);
                    bulkCopy.DestinationTableName = "T_UserRole";
                    try
                    {
                        // Rows go straight into T_UserRole, and this code does not check for pairs
                        // that already exist.
                        bulkCopy.WriteToServer(_Collection.ListToDataTable<UserRole>(list));
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }
        public void Delete(string userID)
        {
            // Removes every resource row of the given user.
            string sqlString = "Delete From T_UserRole WHERE (UserID = @usr);";
            using (DbCommand cmd = db.GetSqlStringCommand(sqlString))
            {
                db.AddInParameter(cmd, "@usr", DbType.String, userID);

                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch
                {
                    throw;
                }
            }
        }
    }
}
