/*
 * Keeps the permission rows in T_CharactorRole that link a role's CharactorNo to resource IDs,
 * joined to T_Resource when read back. Every operation keys on CharactorNo: a role's rows can be
 * listed with each ResourceNo, tested for existence, removed together, or inserted in bulk. The
 * bulk insert writes only CharactorNo and ResourceID, so ID is not supplied by this code.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.Basic
{
    public class CharactorRoleDAL : BaseDAL
    {
        /// <summary>
        /// 根据角色编号获取角色权限
        /// </summary>
        /// <param name="charactorNo">角色编号</param>
        /// <returns></returns>
        public IList<CharactorRole> Get(string charactorNo)
        {
            IList<CharactorRole> list = new List<CharactorRole>();

            // The inner join drops any permission row whose ResourceID has no matching T_Resource
            // row.
            string sql = @"SELECT A.ID,A.ResourceID,B.ResourceNo
                             FROM T_CharactorRole AS A
                             INNER JOIN T_Resource AS B ON A.ResourceID=B.ID
                             WHERE A.CharactorNo=@charactorNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@charactorNo", DbType.String, charactorNo);
                try
                {
                    using (IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {

                            CharactorRole model = new CharactorRole();
                            model.ID = ReaderHelper.GetValue<int>(read, "ID");
                            model.ResourceID = ReaderHelper.GetValue<int>(read, "ResourceID");
                            // CharactorNo is not selected; it is copied from the argument, which
                            // every returned row matched.
                            model.CharactorNo = charactorNo;
                            model.ResourceNo = ReaderHelper.GetValue<string>(read, "ResourceNo");


                            list.Add(model);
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
        /// 根据角色编号查询是否设置角色权限
        /// </summary>
        /// <param name="charactorNo">角色编号</param>
        /// <returns></returns>
        public bool Check(string charactorNo)
        {
            bool result = false;
            string sql = "select 1 from T_CharactorRole where CharactorNo=@charactorNo";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    db.AddInParameter(cmd, "@charactorNo", DbType.String, charactorNo);
                    // ExecuteScalar returns the first column of the first row, or null when there
                    // are no rows. A single permission row is therefore enough to return true.
                    result = db.ExecuteScalar(cmd) != null ? true : false;
                }
                catch
                {
                    throw;

                }
            }
            return result;
        }

        /// <summary>
        /// 删除角色权限
        /// </summary>
        /// <param name="charactorNo">角色编号</param>
        public void Delete(string charactorNo)
        {
            string sql = @"Delete From T_CharactorRole 
 WHERE (CharactorNo = @charactorNo);";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@charactorNo", DbType.String, charactorNo);
                try
                {
                    // The affected-row count is discarded, so deleting for a role that has no rows
                    // does nothing and raises no error.
                    db.ExecuteNonQuery(cmd);
                }
                catch
                {
                    throw;

                }
            }
        }

        /// <summary>
        /// 批量添加角色权限
        /// </summary>
        /// <param name="list">权限列表</param>
        public void BatchAdd(IList<CharactorRole> list)
        {
            // SqlBulkCopy needs a SqlConnection, so db must create one; any other connection type
            // leaves cn null here.
            using (SqlConnection cn = db.CreateConnection() as SqlConnection)
            {
                // The connection is opened only if it is closed, and the using block releases it
                // afterwards.
                if (cn.State == System.Data.ConnectionState.Closed)
                {
                    cn.Open();
                }
                using (SqlBulkCopy bulk = new SqlBulkCopy(cn))
                {
                    // Columns are mapped by name, so the table built by ListToDataTable must have
                    // CharactorNo and ResourceID columns. Any other columns in that table are left
                    // out of the insert.
                    SqlBulkCopyColumnMapping map = new SqlBulkCopyColumnMapping("CharactorNo", "CharactorNo");
                    bulk.ColumnMappings.Add(map);
                    SqlBulkCopyColumnMapping map1 = new SqlBulkCopyColumnMapping("ResourceID", "ResourceID");
                    bulk.ColumnMappings.Add(map1);
                    bulk.DestinationTableName = "T_CharactorRole";
                    try
                    {
                        // Existing rows are not removed first. Adding a resource already stored
                        // for the role inserts it again unless the table itself prevents that.
                        bulk.WriteToServer(_Collection.ListToDataTable(list));
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }
    }
}
