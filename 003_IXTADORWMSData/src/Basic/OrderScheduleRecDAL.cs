/*
 * Keeps the production plan records in OrderScheduleRec, where each row assigns a work order to
 * one machine for a planned time, and joins them to orders, machines and processes for display.
 * Filtered queries build their SQL from the optional arguments and bind only the parameters whose
 * clauses were appended. Plans are written one row per machine, either inside a transaction this
 * class opens and finishes or inside a transaction the caller passes in and keeps. Moving a plan
 * to another machine marks the old row with EnableStatus = 1 and logs the change. The first
 * GetDate skips rows marked that way; GetEndTime, the second GetDate, Get and GetDetail do not
 * test EnableStatus.
 */
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace IXTADOR.WMS.Data.Basic
{
    public class OrderScheduleRecDAL : BaseDAL
    {
        /// <summary>
        /// 获取生产工单计划
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <param name="EqNo"></param>
        /// <param name="PlanUserName"></param>
        /// <param name="ProcessId"></param>
        /// <returns></returns>
        public IList<OrderScheduleRec> GetDate(string OrderNo,string EqNo,string PlanUserName,Guid ProcessId)
        {
            IList<OrderScheduleRec> result = new List<OrderScheduleRec>();
            // The ProcessID test sits in the last inner join's ON clause, which for an inner join
            // filters the same way a WHERE would. EnableStatus is null keeps out plan rows that
            // AddChangeToEqNo has marked as moved to another machine.
            string sql = @"select a.RowID,a.OrderID,d.OrderNo,a.EqNo,b.DeviceVendors,b.DeviceType,c.ProcessName,a.PlanUserID,a.PlanUserName,a.PlanTime,a.StartEqUserName,a.StartEqUserID,a.Remark,a.StartUpStatus from OrderScheduleRec as a inner join M2.EquipmentMgrRec as b 
                    on a.EqNo=b.EqNo inner join UT_Process as c on b.ProcessID=c.ProcessID inner join UT_PrdTask as d on a.OrderID=d.OrderID and b.ProcessID=@ProcessID and a.EnableStatus is null";
            // Each optional filter is used only when its string is non-empty, so null and "" both
            // mean "no filter" rather than "match empty".
            bool Flag1 = !string.IsNullOrEmpty(OrderNo);
            if (Flag1)
            {
                sql = sql + " and d.OrderNo=@OrderNo";
            }
            bool Flag2 = !string.IsNullOrEmpty(EqNo);
            if (Flag2)
            {
                sql = sql + " and a.EqNo=@EqNo";
            }
            bool Flag3 = !string.IsNullOrEmpty(PlanUserName);
            if (Flag3)
            {
                sql = sql + " and a.PlanUserName=@PlanUserName";
            }
            // Results come back in ascending PlanTime order, earliest plan first.
            sql = sql + " order by a.PlanTime asc";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    // ProcessID is always bound because it is always in the SQL; the other three
                    // are bound only under the flags that added their clauses.
                    db.AddInParameter(cmd, "@ProcessID", DbType.Guid, ProcessId);
                    if (Flag1)
                    {
                        db.AddInParameter(cmd, "@OrderNo", DbType.String, OrderNo);
                    }
                    if (Flag2)
                    {
                        db.AddInParameter(cmd, "@EqNo", DbType.String, EqNo);
                    }
                    if (Flag3)
                    {
                        db.AddInParameter(cmd, "@PlanUserName", DbType.String, PlanUserName);
                    }
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // All fourteen selected columns are copied, including RowID, which
                            // Update and AddChangeToEqNo need to find this exact row later.
                            OrderScheduleRec model = new OrderScheduleRec()
                            {
                                RowID = ReaderHelper.GetValue<Guid>(reader, "RowID"),
                                OrderId = ReaderHelper.GetValue<Guid>(reader, "OrderID"),
                                OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo"),
                                EqNo = ReaderHelper.GetValue<string>(reader, "EqNo"),
                                DeviceVendors = ReaderHelper.GetValue<string>(reader, "DeviceVendors"),
                                DeviceType=ReaderHelper.GetValue<string>(reader, "DeviceType"),
                                ProcessName = ReaderHelper.GetValue<string>(reader, "ProcessName"),
                                PlanUserID = ReaderHelper.GetValue<string>(reader, "PlanUserID"),
                                PlanUserName = ReaderHelper.GetValue<string>(reader, "PlanUserName"),
                                StartEqUserID = ReaderHelper.GetValue<string>(reader, "StartEqUserID"),
                                StartEqUserName = ReaderHelper.GetValue<string>(reader, "StartEqUserName"),
                                PlanTime = ReaderHelper.GetValue<DateTime>(reader, "PlanTime"),
                                Remark = ReaderHelper.GetValue<string>(reader, "Remark"),
                                StartUpStatus = ReaderHelper.GetValue<int>(reader, "StartUpStatus")
                            };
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
        /// 新增工单计划
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="EqNoList"></param>
        /// <returns></returns>
        public bool Add(OrderScheduleRec obj, IList<string> EqNoList)
        {
            // One row is inserted for each machine number in EqNoList, and every row gets the same
            // order, planner, time, starter and remark from obj.
            string sql = @"insert into OrderScheduleRec (RowID,OrderID,EqNo,PlanUserID,PlanUserName,PlanTime,StartEqUserID,StartEqUserName,Remark) 
                values (@RowID,@OrderID,@EqNo,@PlanUserID,@PlanUserName,@PlanTime,@StartEqUserID,@StartEqUserName,@Remark)";
            // The connection and transaction are created here and disposed at the end of the using
            // blocks, so the caller has no way to join this insert to other work.
            using (SqlConnection conn = CommonDAL.GetConnection())
            {
                using (SqlTransaction tans = conn.BeginTransaction())
                {
                    using (SqlCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.Transaction = tans;
                        // Parameters are declared once without values and refilled on each loop
                        // pass, so one command serves every machine number.
                        db.AddInParameter(cmd, "@RowID", DbType.Guid);
                        db.AddInParameter(cmd, "@OrderID", DbType.Guid);
                        db.AddInParameter(cmd, "@EqNo", DbType.String);
                        db.AddInParameter(cmd, "@PlanUserID", DbType.String);
                        db.AddInParameter(cmd, "@PlanUserName", DbType.String);
                        db.AddInParameter(cmd, "@PlanTime", DbType.DateTime);
                        db.AddInParameter(cmd, "@StartEqUserID", DbType.String);
                        db.AddInParameter(cmd, "@StartEqUserName", DbType.String);
                        db.AddInParameter(cmd, "@Remark", DbType.String);
                        try
                        {
                            int intRes = 0;
                            foreach (var item in EqNoList)
                            {
                                // Each machine row gets its own new RowID; obj.RowID is not used.
                                cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                                cmd.Parameters["@OrderID"].Value = obj.OrderId;
                                cmd.Parameters["@EqNo"].Value = item;
                                cmd.Parameters["@PlanUserID"].Value = obj.PlanUserID;
                                cmd.Parameters["@PlanUserName"].Value = obj.PlanUserName;
                                cmd.Parameters["@PlanTime"].Value = obj.PlanTime;
                                cmd.Parameters["@StartEqUserID"].Value = obj.StartEqUserID;
                                cmd.Parameters["@StartEqUserName"].Value = obj.StartEqUserName;
                                // A null Remark is stored as a database NULL through DBNull.Value.
                                cmd.Parameters["@Remark"].Value = (object)obj.Remark ?? DBNull.Value;
                                intRes += cmd.ExecuteNonQuery();
                            }
                            // The transaction is handed to CommitTransaction only after every
                            // machine row has been inserted.
                            CommonDAL.CommitTransaction(tans);
                            // True when the affected-row total matches the list size. For example,
                            // three machine numbers that each insert one row give 3 == 3. An empty
                            // list inserts nothing and returns true, since 0 == 0.
                            return intRes == EqNoList.Count;
                        }
                        catch (Exception)
                        {
                            // Any failure in the loop sends the transaction to RollbackTransaction
                            // before the exception is rethrown, so rows already written by this
                            // call are not committed.
                            CommonDAL.RollbackTransaction(tans);
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更改工单计划
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Update(OrderScheduleRec obj)
        {
            // The row is found by RowID, and all other listed columns are overwritten from obj, so
            // obj must be fully loaded; EnableStatus, ChangeToEqNo and StartUpStatus are not in
            // the list and stay as they are.
            string sql = @"update OrderScheduleRec set OrderID=@OrderID,EqNo=@EqNo,PlanUserID=@PlanUserID,PlanUserName=@PlanUserName,PlanTime=@PlanTime,
                    StartEqUserID=@StartEqUserID,StartEqUserName=@StartEqUserName,Remark=@Remark where RowID=@RowID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);
                db.AddInParameter(cmd, "@OrderID", DbType.Guid, obj.OrderId);
                db.AddInParameter(cmd, "@EqNo", DbType.String, obj.EqNo);
                db.AddInParameter(cmd, "@PlanUserID", DbType.String, obj.PlanUserID);
                db.AddInParameter(cmd, "@PlanUserName", DbType.String, obj.PlanUserName);
                db.AddInParameter(cmd, "@PlanTime", DbType.DateTime, obj.PlanTime);
                db.AddInParameter(cmd, "@StartEqUserID", DbType.String, obj.StartEqUserID);
                db.AddInParameter(cmd, "@StartEqUserName", DbType.String, obj.StartEqUserName);
                db.AddInParameter(cmd, "@Remark", DbType.String, obj.Remark);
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
        /// 删除工单计划
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Delete(OrderScheduleRec obj)
        {
            // Rows are matched by order, machine and starting user rather than by RowID, so one
            // call removes every plan row sharing those three values and can affect more than one
            // row.
            string sql = @"delete from OrderScheduleRec where OrderID=@OrderID and EqNo=@EqNo and StartEqUserID=@StartEqUserID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@OrderID", DbType.Guid, obj.OrderId);
                db.AddInParameter(cmd, "@EqNo", DbType.String, obj.EqNo);
                db.AddInParameter(cmd, "@StartEqUserID", DbType.String, obj.StartEqUserID);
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
        /// 指定某个机台生产
        /// </summary>
        public bool AddChangeToEqNo(OrderScheduleRec obj)
        {
            // Two statements are sent in one batch. The first disables the current plan row and
            // records its new machine, and the second writes a change record in which the old EqNo
            // becomes EqNoBefore and the new machine becomes EqNo. The pair runs in one transaction,
            // and the insert runs only when the update matched a row.
            string sql = "set xact_abort on;begin tran;update OrderScheduleRec set EnableStatus=1,ChangeToEqNo=@ChangeToEqNo where OrderID=@OrderID and RowID=@RowID and EqNo=@EqNo;";
            sql = sql + "if @@ROWCOUNT > 0 insert into EquipmentChangedRec (RowID,OrderID,EqNo,PlanUserID,PlanTime,EqNoBefore,Remak,OrderShdRowID) values (@UpRowID,@OrderID,@ChangeToEqNo,@PlanUserID,@PlanTime,@EqNo,@Remak,@RowID);commit tran;";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@ChangeToEqNo", DbType.String, obj.ChangeToEqNo);
                    db.AddInParameter(cmd, "@OrderID", DbType.Guid, obj.OrderId);
                    db.AddInParameter(cmd, "@RowID", DbType.Guid, obj.RowID);
                    db.AddInParameter(cmd, "@EqNo", DbType.String, obj.EqNo);
                    // The change record gets its own new key, while its OrderShdRowID column is
                    // filled from @RowID to point back at the plan row that was moved.
                    db.AddInParameter(cmd, "@UpRowID", DbType.Guid, Guid.NewGuid());
                    db.AddInParameter(cmd, "@PlanUserID", DbType.String, obj.PlanUserID);
                    db.AddInParameter(cmd, "@PlanTime", DbType.DateTime, obj.PlanTime);
                    db.AddInParameter(cmd, "@Remak", DbType.String, obj.Remark);
                    // The result is greater than zero only when the update matched a row, and a
                    // failed insert rolls back both statements and raises an error.
                    return db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生产计划的计划结束时间
        /// </summary>
        /// <param name="PlanUserID"></param>
        /// <returns></returns>
        public DateTime GetEndTime(string PlanUserID)
        {
            // Takes the single latest PlanTime among all of this planner's rows, whatever their
            // EnableStatus.
            string sql = @"select top 1 PlanTime from OrderScheduleRec where PlanUserID=@PlanUserID order by PlanTime desc";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@PlanUserID", DbType.String, PlanUserID);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        if (reader.Read())
                        {
                            return ReaderHelper.GetValue<DateTime>(reader, "PlanTime");
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // DateTime.MinValue is returned when the planner has no plan rows, so callers should
            // test for it before doing date arithmetic.
            return DateTime.MinValue;
        }

        /// <summary>
        /// 获取所有计划
        /// </summary>
        /// <param name="PlanUserID"></param>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public IList<OrderScheduleRec> GetDate(string PlanUserID,DateTime StartTime)
        {
            IList<OrderScheduleRec> result = new List<OrderScheduleRec>();
            // Matches all plan rows of one planner from the start date onward, with no ordering,
            // no process filter and no EnableStatus test.
            string sql = @"select a.OrderID,b.OrderNo,a.EqNo,a.StartEqUserID,a.StartEqUserName,a.PlanTime from OrderScheduleRec as a 
                inner join UT_PrdTask as b on a.OrderID=b.OrderID where PlanUserID=@PlanUserID and PlanTime>=@PlanTime";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@PlanUserID", DbType.String, PlanUserID);
                    // Only the date part of StartTime is used, so the filter starts at midnight. For
                    // example, 2024-03-05 14:30 becomes 2024-03-05 00:00.
                    db.AddInParameter(cmd, "@PlanTime", DbType.DateTime, StartTime.Date);
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // Only the six selected fields are filled; RowID, PlanUserName and the
                            // others keep their defaults.
                            OrderScheduleRec model = new OrderScheduleRec()
                            {
                                OrderId = ReaderHelper.GetValue<Guid>(reader, "OrderID"),
                                OrderNo=ReaderHelper.GetValue<string>(reader, "OrderNo"),
                                EqNo = ReaderHelper.GetValue<string>(reader, "EqNo"),
                                StartEqUserID = ReaderHelper.GetValue<string>(reader, "StartEqUserID"),
                                StartEqUserName = ReaderHelper.GetValue<string>(reader, "StartEqUserName"),
                                PlanTime=ReaderHelper.GetValue<DateTime>(reader, "PlanTime").AddDays(1)
                            };
                            result.Add(model);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// 保存指定计划
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Add(DbTransaction trans,IList<OrderScheduleRec> list, string UserId, string UserName)
        {
            // Writes rows on the caller's transaction and never commits or rolls it back, so the
            // caller owns the outcome of the whole batch.
            string sql = @"insert into OrderScheduleRec (RowID,OrderID,EqNo,PlanUserID,PlanUserName,PlanTime,StartEqUserID,StartEqUserName) 
                values (@RowID,@OrderID,@EqNo,@PlanUserID,@PlanUserName,@PlanTime,@StartEqUserID,@StartEqUserName)";
            int intRes = 0;
            try
            {
                using (DbCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Transaction = trans;
                    // @Remark is declared and never given a value here, and the insert text
                    // contains no @Remark, so the Remark column is not set by this method.
                    db.AddInParameter(cmd, "@RowID", DbType.Guid);
                    db.AddInParameter(cmd, "@OrderID", DbType.Guid);
                    db.AddInParameter(cmd, "@EqNo", DbType.String);
                    db.AddInParameter(cmd, "@PlanUserID", DbType.String);
                    db.AddInParameter(cmd, "@PlanUserName", DbType.String);
                    db.AddInParameter(cmd, "@PlanTime", DbType.DateTime);
                    db.AddInParameter(cmd, "@StartEqUserID", DbType.String);
                    db.AddInParameter(cmd, "@StartEqUserName", DbType.String);
                    db.AddInParameter(cmd, "@Remark", DbType.String);
                    // Each model contributes its order, machine, plan time and starter, while
                    // every row takes its planner from UserId and UserName instead of from the
                    // model.
                    foreach (var model in list)
                    {
                        // Each inserted row gets a new RowID, whatever RowID the model held.
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@OrderID"].Value = model.OrderId;
                        cmd.Parameters["@EqNo"].Value = model.EqNo;
                        cmd.Parameters["@PlanUserID"].Value = UserId;
                        cmd.Parameters["@PlanUserName"].Value = UserName;
                        cmd.Parameters["@PlanTime"].Value = model.PlanTime;
                        cmd.Parameters["@StartEqUserID"].Value = model.StartEqUserID;
                        cmd.Parameters["@StartEqUserName"].Value = model.StartEqUserName;
                        intRes += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            // True when at least as many rows were written as items given. An empty list gives 0
            // >= 0, which is true.
            return intRes >= list.Count;
        }

        /// <summary>
        /// 获取启机前检日计划
        /// </summary>
        /// <param name="OrderNo"></param>
        /// <param name="EqNo"></param>
        /// <returns></returns>
        public IList<OrderScheduleRec> Get(DateTime startTime,DateTime endTime,string OrderNo, string EqNo, Guid ProcessId)
        {
            IList<OrderScheduleRec> result = new List<OrderScheduleRec>();
            // When a machine filter is given, EqNo is added to both the select list and the group
            // by through this fragment. For example, "E01" makes strEqNo ",a.EqNo", so each result
            // row is one order on one machine; without it, each row is one order across all
            // machines.
            string strEqNo = "";
            bool Flag2 = !string.IsNullOrEmpty(EqNo);
            if (Flag2)
            {
                strEqNo = ",a.EqNo";
            }
            string sql = string.Format(@"select b.OrderNo,b.ProductName,b.ProductType{0} from OrderScheduleRec as a 
                inner join UT_PrdTask as b on a.OrderID=b.OrderID inner join M2.EquipmentMgrRec as c on a.EqNo=c.EqNo 
                where c.ProcessID=@ProcessID and (a.PlanTime between @startTime and @endTime)", strEqNo);
            bool Flag1 = !string.IsNullOrEmpty(OrderNo);
            if (Flag1)
            {
                sql = sql + " and b.OrderNo=@OrderNo";
            }
            if (Flag2)
            {
                sql = sql + " and a.EqNo=@EqNo";
            }
            // The group by uses the same {0} fragment as the select list, so every selected column
            // is grouped and one row comes back per distinct order (or order and machine). Rows
            // are sorted by order number.
            sql = sql + string.Format(" group by b.OrderNo,b.ProductName,b.ProductType{0} order by b.OrderNo", strEqNo);
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@startTime", DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", DbType.DateTime, endTime);
                    db.AddInParameter(cmd, "@ProcessID", DbType.Guid, ProcessId);
                    if (Flag1)
                    {
                        db.AddInParameter(cmd, "@OrderNo", DbType.String, OrderNo);
                    }
                    if (Flag2)
                    {
                        db.AddInParameter(cmd, "@EqNo", DbType.String, EqNo);
                    }
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            OrderScheduleRec model = new OrderScheduleRec()
                            {
                                OrderNo = ReaderHelper.GetValue<string>(reader, "OrderNo"),
                                ProductName = ReaderHelper.GetValue<string>(reader, "ProductName"),
                                ProductType = ReaderHelper.GetValue<string>(reader, "ProductType")
                            };
                            // EqNo is read only when it was selected, because without a machine
                            // filter the reader has no EqNo column.
                            if (Flag2)
                            {
                                model.EqNo = ReaderHelper.GetValue<string>(reader, "EqNo");
                            }
                            result.Add(model);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// 获取启机前检日计划
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IList<OrderScheduleRec> GetDetail(DateTime startTime,DateTime endTime,OrderScheduleRec filter, Guid ProcessId)
        {
            IList<OrderScheduleRec> result = new List<OrderScheduleRec>();
            // Lists the individual plan rows of one order number for one process and time window;
            // filter.OrderNo is always bound, so an empty OrderNo matches only orders whose number
            // equals that value.
            string sql = @"select a.EqNo,a.PlanUserName,a.PlanTime,a.StartEqUserName,a.StartEqTime,a.StartUpStatus from OrderScheduleRec as a 
                inner join UT_PrdTask as b on a.OrderID=b.OrderID inner join M2.EquipmentMgrRec as c on a.EqNo=c.EqNo 
                where c.ProcessID=@ProcessID and b.OrderNo=@OrderNo and (a.PlanTime between @startTime and @endTime)";
            // Only filter.EqNo is optional here; other filter properties are ignored.
            bool Flag2 = !string.IsNullOrEmpty(filter.EqNo);
            if (Flag2)
            {
                sql = sql + " and a.EqNo=@EqNo";
            }
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(sql))
                {
                    db.AddInParameter(cmd, "@startTime", DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", DbType.DateTime, endTime);
                    db.AddInParameter(cmd, "@ProcessID", DbType.Guid, ProcessId);
                    db.AddInParameter(cmd, "@OrderNo", DbType.String, filter.OrderNo);
                    if (Flag2)
                    {
                        db.AddInParameter(cmd, "@EqNo", DbType.String, filter.EqNo);
                    }
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            // StartEqTime and StartUpStatus are read here in addition to the
                            // planning fields, so each row shows whether and when its machine was
                            // started.
                            OrderScheduleRec model = new OrderScheduleRec()
                            {
                                EqNo= ReaderHelper.GetValue<string>(reader, "EqNo"),
                                PlanUserName= ReaderHelper.GetValue<string>(reader, "PlanUserName"),
                                PlanTime= ReaderHelper.GetValue<DateTime>(reader, "PlanTime"),
                                StartEqUserName= ReaderHelper.GetValue<string>(reader, "StartEqUserName"),
                                StartEqTime= ReaderHelper.GetValue<DateTime>(reader, "StartEqTime"),
                                StartUpStatus= ReaderHelper.GetValue<int>(reader, "StartUpStatus")
                            };
                            result.Add(model);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }
    }
}
