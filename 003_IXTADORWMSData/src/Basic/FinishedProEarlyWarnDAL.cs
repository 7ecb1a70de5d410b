/*
 * Reads and maintains finished-product warning settings in UT_FinishedProEarlyWarn. Each setting
 * is keyed by plant (Werks) and product type and carries two integer periods, EarlyWarnTime and
 * SluggishTime. Get returns settings with the creating user's name from T_User, and Add, Update
 * and Delete write through the inherited db object, each creating and disposing its own command.
 * Add stores a ProductName with each row, and GetProductName reads a name for a plant and product
 * type from UT_PrdTask. Update finds rows by plant plus product type, while Delete finds them by
 * the RowID that Get returns.
 */
using IXTADOR.WMS.Entity.Basic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace IXTADOR.WMS.Data.Basic
{
    public class FinishedProEarlyWarnDAL : BaseDAL
    {
        /// <summary>
        /// The base query ends in "where 1=1", so each optional filter can be appended as " and
        /// ..." whether or not the other filter is present. A null or empty argument adds no
        /// filter, and with both empty every setting row is returned. Because T_User is
        /// inner-joined, a setting whose UserId has no matching user is not returned.
        /// </summary>
        public IList<FinishedProEarlyWarn> Get(string Werks, string ProductType)
        {
            IList<FinishedProEarlyWarn> lst = new List<FinishedProEarlyWarn>();
            string sql = @"select a.RowID,a.Werks,a.ProductType,ProductName,a.EarlyWarnTime,a.SluggishTime,b.UserName,a.CreateTime from UT_FinishedProEarlyWarn as a 
                inner join T_User as b on a.UserId=b.UserID where 1=1";
            // The flag is kept and reused below when adding parameters, so the SQL text and the
            // parameter list stay in step. A parameter named in the text but never added makes the
            // command fail when it runs.
            bool result1 = !string.IsNullOrEmpty(Werks);
            if (result1)
            {
                sql += " and a.Werks=@Werks";
            }
            bool result2 = !string.IsNullOrEmpty(ProductType);
            if (result2)
            {
                sql += " and a.ProductType=@ProductType";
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
                        db.AddInParameter(dbCommand, "@ProductType", DbType.String, ProductType);
                    }
                    // Each row read becomes one FinishedProEarlyWarn, converted column by column
                    // by name through ReaderHelper.GetValue. The column names used here must match
                    // the aliases in the select list.
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        while (dataReader.Read())
                        {
                            FinishedProEarlyWarn obj = new FinishedProEarlyWarn();
                            obj.RowID = ReaderHelper.GetValue<Guid>(dataReader, "RowID");
                            obj.Werks = ReaderHelper.GetValue<string>(dataReader, "Werks");
                            obj.ProductType = ReaderHelper.GetValue<string>(dataReader, "ProductType");
                            obj.ProductName = ReaderHelper.GetValue<string>(dataReader, "ProductName");
                            obj.EarlyWarnTime = ReaderHelper.GetValue<int>(dataReader, "EarlyWarnTime");
                            obj.SluggishTime = ReaderHelper.GetValue<int>(dataReader, "SluggishTime");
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
            // An empty list, not null, is returned when no row matches.
            return lst;
        }

        /// <summary>
        /// Inserts one setting with a newly generated Guid as RowID and the application's current
        /// local time as CreateTime. Any RowID or CreateTime already on obj is ignored. The method
        /// returns true when at least one row was inserted.
        /// </summary>
        public bool Add(FinishedProEarlyWarn obj)
        {
            string sql = @"insert into UT_FinishedProEarlyWarn (RowID, Werks, ProductType,ProductName, EarlyWarnTime,SluggishTime, UserId, CreateTime) 
                values (@RowID,@Werks,@ProductType,@ProductName,@EarlyWarnTime,@SluggishTime,@UserId,@CreateTime)";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@RowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@ProductType", DbType.String, obj.ProductType);
                    db.AddInParameter(dbCommand, "@ProductName", DbType.String, obj.ProductName);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@SluggishTime", DbType.Int32, obj.SluggishTime);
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
        /// Updates the two periods and the modifier fields on every row whose ProductType and Werks
        /// both match obj; RowID plays no part. The method returns false when no row matches.
        /// </summary>
        public bool Update(FinishedProEarlyWarn obj)
        {
            string sql = @"update UT_FinishedProEarlyWarn set EarlyWarnTime=@EarlyWarnTime,SluggishTime=@SluggishTime,ModifyUserID=@ModifyUserID,
                ModifyTime=@ModifyTime where ProductType=@ProductType and Werks=@Werks";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@Werks", DbType.String, obj.Werks);
                    db.AddInParameter(dbCommand, "@ProductType", DbType.String, obj.ProductType);
                    db.AddInParameter(dbCommand, "@EarlyWarnTime", DbType.Int32, obj.EarlyWarnTime);
                    db.AddInParameter(dbCommand, "@SluggishTime", DbType.Int32, obj.SluggishTime);
                    db.AddInParameter(dbCommand, "@ModifyUserID", DbType.String, obj.UserId);
                    // ModifyTime is taken from obj.CreateTime, so the caller must set that
                    // property to the modification time before calling.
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
        /// Deletes the single setting with the given RowID, returning false when no such row
        /// exists.
        /// </summary>
        public bool Delete(Guid RowID)
        {
            string sql = @"delete from UT_FinishedProEarlyWarn where RowID=@RowID";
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
        /// 获取物料名称
        /// </summary>
        /// <param name="Werks"></param>
        /// <param name="ProductType"></param>
        /// <returns></returns>
        public string GetProductName(string Werks, string ProductType)
        {
            // The query has no TOP or ORDER BY, so when UT_PrdTask holds several rows for the same
            // FactoryCode and ProductType, the name comes from whichever row the reader returns
            // first. The plant is passed as FactoryCode because that is this table's column name.
            string sql = @"select ProductName from UT_PrdTask where FactoryCode=@FactoryCode and ProductType=@ProductType";
            try
            {
                using (DbCommand dbCommand = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(dbCommand, "@FactoryCode", DbType.String, Werks);
                    db.AddInParameter(dbCommand, "@ProductType", DbType.String, ProductType);
                    using (IDataReader dataReader = db.ExecuteReader(dbCommand))
                    {
                        // When no row matches, string.Empty is returned rather than null.
                        if (dataReader.Read())
                        {
                            return ReaderHelper.GetValue<string>(dataReader, "ProductName");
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
