/*
 * Lets callers list, add, change, check and remove bin code bindings. Update, IsExists and Delete
 * treat BinCode alone as the key, while the batch insert checks the pair of MN and BinCode. Get
 * builds its WHERE clause from whichever filters are non-empty and binds only the parameters it
 * appended, so its two condition lists must stay in step. The single-row Add does no duplicate
 * check; IsExists answers that question as a separate call.
 */
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    /// <summary>
    /// Data access for the RaldalixBinCodeInfo table, which binds a bin code to MN, Code, PartNo and
    /// CustModelName. Single-row calls go through the shared db object; the batch Add opens its own
    /// connection and transaction.
    /// </summary>
    public class RaldalixBinCodeInfoDAL : BaseDAL
    {
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        public List<RaldalixBinCodeInfo> Get(string mn = "", string binCode = "", string code = "")
        {
            List<RaldalixBinCodeInfo> lst = new List<RaldalixBinCodeInfo>();
            // where 1=1 is always true and gives each optional filter something to follow with
            // AND. Example: mn "M1", binCode "" and code "C9" give "... where 1=1  AND MN=@mn  AND
            // Code=@code".
            string strSql = "select * from RaldalixBinCodeInfo where 1=1 ";
            // Only the empty string skips a filter. The defaults are all empty, so Get() with no
            // arguments returns every row.
            if (mn != string.Empty)
                strSql += " AND MN=@mn ";
            if (binCode != string.Empty)
                strSql += " AND BinCode=@binCode ";
            if (code != string.Empty)
                strSql += " AND Code=@code ";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(strSql))
                {
                    // These checks mirror the ones that built the SQL. A clause appended without
                    // its matching parameter would leave an undeclared variable in the command.
                    if (mn != string.Empty)
                        db.AddInParameter(cmd, "@mn", DbType.String, mn);
                    if (binCode != string.Empty)
                        db.AddInParameter(cmd, "@binCode", DbType.String, binCode);
                    if (code != string.Empty)
                        db.AddInParameter(cmd, "@code", DbType.String, code);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            RaldalixBinCodeInfo retParam = new RaldalixBinCodeInfo();
                            retParam.BinCode = ReaderHelper.GetValue<string>(reader, "BinCode");
                            retParam.Code = ReaderHelper.GetValue<string>(reader, "Code");
                            retParam.CustModelName = ReaderHelper.GetValue<string>(reader, "CustModelName");
                            retParam.MN = ReaderHelper.GetValue<string>(reader, "MN");
                            retParam.PartNo = ReaderHelper.GetValue<string>(reader, "PartNo");
                            lst.Add(retParam);
                        }
                    }
                }
                return lst;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 新增条码绑定信息
        /// </summary>
        public bool Add(RaldalixBinCodeInfo obj)
        {
            // A plain insert with no existence check. Whether a duplicate BinCode is refused
            // depends on the table's own constraints, and any database error reaches the caller.
            string strSql = @"INSERT INTO RaldalixBinCodeInfo(MN,BinCode,code,PartNo,CustModelName) VALUES(@MN,@BinCode,@code,@PartNo,@CustModelName)";
            try
            {
                using (DbCommand command = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(command, "@MN", DbType.String, obj.MN);
                    db.AddInParameter(command, "@BinCode", DbType.String, obj.BinCode);
                    db.AddInParameter(command, "@code", DbType.String, obj.Code);
                    db.AddInParameter(command, "@PartNo", DbType.String, obj.PartNo);
                    db.AddInParameter(command, "@CustModelName", DbType.String, obj.CustModelName);
                    // True when the insert reported at least one affected row.
                    return db.ExecuteNonQuery(command) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 修改条码绑定信息
        /// </summary>
        public bool Update(RaldalixBinCodeInfo obj)
        {
            // BinCode is the match key and is not itself changed; every other column is
            // overwritten, including MN. All rows with that BinCode are updated, and false is
            // returned when none match.
            string strSql = @"Update RaldalixBinCodeInfo set MN=@MN,code=@code,PartNo=@PartNo,CustModelName=@CustModelName where BinCode=@BinCode";
            try
            {
                using (DbCommand command = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(command, "@MN", DbType.String, obj.MN);
                    db.AddInParameter(command, "@BinCode", DbType.String, obj.BinCode);
                    db.AddInParameter(command, "@code", DbType.String, obj.Code);
                    db.AddInParameter(command, "@PartNo", DbType.String, obj.PartNo);
                    db.AddInParameter(command, "@CustModelName", DbType.String, obj.CustModelName);
                    return db.ExecuteNonQuery(command) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 判断是否已经存在
        /// </summary>
        /// <param name="binCode"></param>
        /// <returns></returns>
        public bool IsExists(string binCode)
        {
            // Any row with this bin code counts as a match. The reader reads at most one row
            // before the using block closes it.
            string strSql = @"select 1 from RaldalixBinCodeInfo where BinCode=@BinCode";
            try
            {
                using (DbCommand command = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(command, "@BinCode", DbType.String, binCode);
                    using (IDataReader reader = db.ExecuteReader(command))
                    {
                        if (reader.Read())
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 删除条码绑定信息
        /// </summary>
        public bool Delete(string binCode)
        {
            // Removes every row carrying the bin code and returns false when there was nothing to
            // delete.
            string strSql = @"delete RaldalixBinCodeInfo where BinCode=@BinCode";
            try
            {
                using (DbCommand command = db.GetSqlStringCommand(strSql))
                {
                    db.AddInParameter(command, "@BinCode", DbType.String, binCode);
                    return db.ExecuteNonQuery(command) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 批量增加
        /// </summary>
        /// <returns></returns>
        public bool Add(List<RaldalixBinCodeInfo> lst)
        {
            int nCount = 0;
            // Inserts only when no row already has this MN and BinCode pair; a skipped item
            // reports zero affected rows. Unlike the existence check in IsExists, a BinCode
            // already bound to a different MN is still inserted.
            string strSql = @"if not exists(select 1 from RaldalixBinCodeInfo where MN=@MN and BinCode=@BinCode) 
	Insert RaldalixBinCodeInfo(MN,BinCode,code,PartNo,CustModelName) values(@MN,@BinCode,@code,@PartNo,@CustModelName)";
            try
            {
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction trans = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = strSql;
                                cmd.Transaction = trans;
                                // The parameters are declared once and refilled for each item, so
                                // one command is reused across the loop.
                                db.AddInParameter(cmd, "@MN", DbType.String);
                                db.AddInParameter(cmd, "@BinCode", DbType.String);
                                db.AddInParameter(cmd, "@code", DbType.String);
                                db.AddInParameter(cmd, "@PartNo", DbType.String);
                                db.AddInParameter(cmd, "@CustModelName", DbType.String);
                                SqlParameterCollection pc = cmd.Parameters;
                                foreach (RaldalixBinCodeInfo info in lst)
                                {
                                    pc["@MN"].Value = info.MN;
                                    pc["@BinCode"].Value = info.BinCode;
                                    pc["@code"].Value = info.Code;
                                    pc["@PartNo"].Value = info.PartNo;
                                    pc["@CustModelName"].Value = info.CustModelName;
                                    nCount += cmd.ExecuteNonQuery();
                                }
                            }
                            // The transaction commits whenever the loop finishes without an
                            // exception, whatever the count. Skipped items do not cause a rollback
                            // here.
                            trans.Commit();
                        }
                        catch
                        {
                            // An exception from any item rolls back every insert made earlier in
                            // this call.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // The result compares inserted rows with supplied items after the commit. Example: 4
            // items where one pair already exists give nCount 3, so false is returned even though
            // the other three rows are saved. An empty list returns true.
            return nCount == lst.Count;
        }
    }
}
