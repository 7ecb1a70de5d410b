/*
 * Maintains the SX_ModelCode table, where Update, Delete and IsExists locate a row by ModelCode
 * and nine descriptive columns go with it. The single-row Add, Get, Update, Delete and IsExists
 * each run one command through the inherited db object with no transaction. The list overload of
 * Add gets a connection and transaction from CommonDAL, reuses one insert command for every item,
 * skips codes already in the table, and commits once every item has executed without an exception.
 * Both Add methods turn null text fields into empty strings; Update does not.
 */
using IXTADOR.WMS.Entity.BaseInfo;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class SX_ModelCodeDAL:BaseDAL
    {
        /// <summary>
        /// Inserts one model code with no existence check, unlike the list overload. Every text
        /// field except ModelCode is stored as an empty string when null, while ModelCode goes in
        /// as it is.
        /// </summary>
        public bool Add(SX_ModelCode obj)
        {
            string sql = @"INSERT INTO SX_ModelCode(ModelCode,CM_CRI,CM_MODELTYPE,KELVIN,FullBoxUnit,PKGTYPE,Site,MODELTYPE,SUBPKGTYPE,BMTCCODE) 
                VALUES(@ModelCode,@CM_CRI,@CM_MODELTYPE,@KELVIN,@FullBoxUnit,@PKGTYPE,@Site,@MODELTYPE,@SUBPKGTYPE,@BMTCCODE)";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@ModelCode", System.Data.DbType.String, obj.ModelCode);
                    db.AddInParameter(cmd, "@CM_CRI", System.Data.DbType.String, obj.CM_CRI==null?string.Empty:obj.CM_CRI);
                    db.AddInParameter(cmd, "@CM_MODELTYPE", System.Data.DbType.String, obj.CM_MODELTYPE==null?string.Empty:obj.CM_MODELTYPE);
                    db.AddInParameter(cmd, "@KELVIN", System.Data.DbType.String, obj.KELVIN==null?string.Empty:obj.KELVIN);
                    db.AddInParameter(cmd, "@FullBoxUnit", System.Data.DbType.Int32, obj.FullBoxUnit);
                    db.AddInParameter(cmd, "@PKGTYPE", System.Data.DbType.String, obj.PKGTYPE==null?string.Empty:obj.PKGTYPE);
                    db.AddInParameter(cmd, "@Site", System.Data.DbType.String, obj.Site==null?string.Empty:obj.Site);
                    db.AddInParameter(cmd, "@MODELTYPE", System.Data.DbType.String, obj.MODELTYPE==null?string.Empty:obj.MODELTYPE);
                    db.AddInParameter(cmd, "@SUBPKGTYPE", System.Data.DbType.String, obj.SUBPKGTYPE==null?string.Empty:obj.SUBPKGTYPE);
                    db.AddInParameter(cmd, "@BMTCCODE", System.Data.DbType.String, obj.BMTCCODE==null?string.Empty:obj.BMTCCODE);
                   return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生产型号
        /// </summary>
        /// <param name="modelCode"></param>
        /// <param name="KELVIN"></param>
        /// <param name="PKGTYPE"></param>
        /// <returns></returns>
        public List<SX_ModelCode> Get(string modelCode = "", string KELVIN = "", string PKGTYPE = "")
        {
            List<SX_ModelCode> lst = new List<SX_ModelCode>();
            // Each argument that is not exactly string.Empty adds an equality condition, so the
            // defaults return every row; a null argument differs from string.Empty and still adds
            // its condition.
            string sql = "select * from SX_ModelCode where 1=1 ";
            bool isSearModelCode = modelCode != string.Empty;
            if (isSearModelCode)
            {
                sql += " AND ModelCode=@modelCode ";
            }
            bool isSearKELVIN = KELVIN != string.Empty;
            if (isSearKELVIN)
            {
                sql += " AND KELVIN=@KELVIN ";
            }
            bool isSearPKGTYPE = PKGTYPE != string.Empty;
            if (isSearPKGTYPE)
            {
                sql += " AND PKGTYPE=@PKGTYPE ";
            }
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    // Each parameter is added only when its condition was appended above; the
                    // three flags keep the SQL text and the parameters aligned.
                    if (isSearModelCode)
                    {
                        db.AddInParameter(cmd, "@modelCode", System.Data.DbType.String, modelCode);
                    }
                    if (isSearKELVIN)
                    {
                        db.AddInParameter(cmd, "@KELVIN", System.Data.DbType.String, KELVIN);
                    }
                    if (isSearPKGTYPE)
                    {
                        db.AddInParameter(cmd, "@PKGTYPE", System.Data.DbType.String, PKGTYPE);
                    }
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            SX_ModelCode item = new SX_ModelCode();
                            item.BMTCCODE = ReaderHelper.GetValue<string>(reader, "BMTCCODE");
                            item.CM_CRI = ReaderHelper.GetValue<string>(reader, "CM_CRI");
                            item.CM_MODELTYPE = ReaderHelper.GetValue<string>(reader, "CM_MODELTYPE");
                            item.FullBoxUnit = ReaderHelper.GetValue<int>(reader, "FullBoxUnit");
                            item.KELVIN = ReaderHelper.GetValue<string>(reader, "KELVIN");
                            item.ModelCode = ReaderHelper.GetValue<string>(reader, "ModelCode");
                            item.MODELTYPE = ReaderHelper.GetValue<string>(reader, "MODELTYPE");
                            item.PKGTYPE = ReaderHelper.GetValue<string>(reader, "PKGTYPE");
                            item.Site = ReaderHelper.GetValue<string>(reader, "Site");
                            item.SUBPKGTYPE = ReaderHelper.GetValue<string>(reader, "SUBPKGTYPE");
                            lst.Add(item);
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
        /// Rewrites every descriptive column of the row whose ModelCode matches, so ModelCode
        /// itself cannot be changed this way. Values go in as they are, without the null-to-empty
        /// substitution Add applies; false means no row had that code.
        /// </summary>
        public bool Update(SX_ModelCode obj)
        {
            string sql = @"Update SX_ModelCode set CM_CRI=@CM_CRI,CM_MODELTYPE=@CM_MODELTYPE,KELVIN=@KELVIN,
FullBoxUnit=@FullBoxUnit,PKGTYPE=@PKGTYPE,Site=@Site,MODELTYPE=@MODELTYPE,SUBPKGTYPE=@SUBPKGTYPE,BMTCCODE=@BMTCCODE 
where ModelCode=@ModelCode ";

            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@CM_CRI", System.Data.DbType.String, obj.CM_CRI);
                    db.AddInParameter(cmd, "@CM_MODELTYPE", System.Data.DbType.String, obj.CM_MODELTYPE);
                    db.AddInParameter(cmd, "@KELVIN", System.Data.DbType.String, obj.KELVIN);
                    db.AddInParameter(cmd, "@FullBoxUnit", System.Data.DbType.Int32, obj.FullBoxUnit);
                    db.AddInParameter(cmd, "@PKGTYPE", System.Data.DbType.String, obj.PKGTYPE);
                    db.AddInParameter(cmd, "@Site", System.Data.DbType.String, obj.Site);
                    db.AddInParameter(cmd, "@MODELTYPE", System.Data.DbType.String, obj.MODELTYPE);
                    db.AddInParameter(cmd, "@SUBPKGTYPE", System.Data.DbType.String, obj.SUBPKGTYPE);
                    db.AddInParameter(cmd, "@BMTCCODE", System.Data.DbType.String, obj.BMTCCODE);
                    db.AddInParameter(cmd, "@ModelCode", System.Data.DbType.String, obj.ModelCode);

                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        public bool Delete(string modelCode)
        {
            // delete without FROM is valid T-SQL; the method returns true when at least one row
            // with that code was removed.
            string sql = "delete SX_ModelCode where ModelCode=@modelCode";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@modelCode", System.Data.DbType.String, modelCode);
                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Checks for a row by trying to read one result of select 1; the using block disposes the
        /// reader whether or not a row came back.
        /// </summary>
        public bool IsExists(string modelCode)
        {
            string sql = "select 1 from SX_ModelCode where ModelCode=@modelCode ";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@modelCode", System.Data.DbType.String, modelCode);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            return true;
                        }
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
        /// Inserts a batch of model codes in one transaction, skipping codes that already exist.
        /// </summary>
        public bool Add(List<SX_ModelCode> lst)
        {
            int resultRows = 0;
            // The if not exists guard runs per item inside the same transaction, so a code
            // repeated in lst is inserted once: its second occurrence sees the row the first one
            // added.
            string sql = @"if not exists(select 1 from SX_ModelCode where ModelCode=@modelCode) 
	Insert SX_ModelCode(ModelCode,CM_CRI,CM_MODELTYPE,KELVIN,FullBoxUnit,PKGTYPE,Site,MODELTYPE,SUBPKGTYPE,BMTCCODE) 
values(@ModelCode,@CM_CRI,@CM_MODELTYPE,@KELVIN,@FullBoxUnit,@PKGTYPE,@Site,@MODELTYPE,@SUBPKGTYPE,@BMTCCODE)";
            try
            {
                // CommonDAL supplies the connection and transaction; the using blocks dispose both
                // after the commit or rollback.
                using (SqlConnection conn = CommonDAL.GetConnection())
                {
                    using (SqlTransaction tran = CommonDAL.GetTranscation(conn))
                    {
                        try
                        {
                            using (SqlCommand cmd = conn.CreateCommand())
                            {
                                cmd.CommandText = sql;
                                cmd.Transaction = tran;

                                // Parameters are declared once without values and refilled for
                                // each item, so one command serves the whole list.
                                db.AddInParameter(cmd, "@ModelCode", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@CM_CRI", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@CM_MODELTYPE", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@KELVIN", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@FullBoxUnit", System.Data.DbType.Int32);
                                db.AddInParameter(cmd, "@PKGTYPE", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@Site", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@MODELTYPE", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@SUBPKGTYPE", System.Data.DbType.String);
                                db.AddInParameter(cmd, "@BMTCCODE", System.Data.DbType.String);
                               

                                SqlParameterCollection param = cmd.Parameters;
                                foreach (var item in lst)
                                {
                                    // As in the single Add, null text fields become empty strings;
                                    // a null Value on a parameter is not the same as DBNull.
                                    param["@ModelCode"].Value = (object)item.ModelCode ?? DBNull.Value;
                                    param["@CM_CRI"].Value = item.CM_CRI ?? string.Empty;
                                    param["@CM_MODELTYPE"].Value = item.CM_MODELTYPE ?? string.Empty;
                                    param["@KELVIN"].Value = item.KELVIN ?? string.Empty;
                                    param["@FullBoxUnit"].Value = item.FullBoxUnit;
                                    param["@PKGTYPE"].Value = item.PKGTYPE ?? string.Empty;
                                    param["@Site"].Value = item.Site ?? string.Empty;
                                    param["@MODELTYPE"].Value = item.MODELTYPE ?? string.Empty;
                                    param["@SUBPKGTYPE"].Value = item.SUBPKGTYPE ?? string.Empty;
                                    param["@BMTCCODE"].Value = item.BMTCCODE ?? string.Empty;
                                    
                                    // A skipped item inserts no row, so it does not add one to
                                    // resultRows.
                                    resultRows += cmd.ExecuteNonQuery();
                                }
                            }
                            // Commit is reached only after every item has executed.
                            tran.Commit();
                        }
                        catch
                        {
                            // Any failure rolls back the whole batch, including rows inserted for
                            // earlier items, before the exception propagates.
                            tran.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // The count check comes after Commit, so a false result undoes nothing: three items of
            // which one code already existed commit two rows and return false. An empty list
            // commits nothing and returns true.
            return resultRows == lst.Count;
         }
    }
}
