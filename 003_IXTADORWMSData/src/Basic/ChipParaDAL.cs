/*
 * Reads and writes chip parameter rows in UT_ChipPara, plus one read from UT_ChipPara_Out, using
 * the inherited db object to build and run parameterised SQL text. The two time-range reads build
 * their WHERE clause from the non-empty, non-zero fields of a ChipPara used as a filter. They then
 * bind exactly the same set of parameters and map each result row back into a ChipPara through
 * ReaderHelper. GetCongruentChip works purely in memory, picking rows whose measured ranges fit
 * inside a required range until a requested quantity is reached. Add inserts a list row by row
 * with fresh keys, and Delete removes rows by RowID inside a transaction the caller owns and must
 * commit or roll back.
 */
using IXTADOR.WMS.Entity.Basic;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;

namespace IXTADOR.WMS.Data.Basic
{
    /// <summary>
    /// Data access for chip parameter records. Every read and insert goes through the db member
    /// inherited from BaseDAL; Delete instead executes its command itself on the connection of the
    /// caller's transaction.
    /// </summary>
    public class ChipParaDAL : BaseDAL
    {
        /// <summary>
        /// Returns unlocked UT_ChipPara rows created between startTime and endTime, oldest first,
        /// narrowed by whichever filter fields of para are set. BETWEEN includes both ends of the
        /// window. Text fields filter only when not null or empty, and numeric fields only when not
        /// zero, so a value of exactly 0 cannot be searched for. para itself must not be null,
        /// since its properties are read directly.
        /// </summary>
        public IList<ChipPara> Get(DateTime startTime, DateTime endTime, ChipPara para)
        {
            IList<ChipPara> lst = new List<ChipPara>();
            // The start and end values are copied into local variables before the select. Because
            // of the inner join, only rows with a matching user in T_User come back. Rows whose
            // LockStatus is null, or is anything other than 'true', count as unlocked.
            string cmdText = @"declare @startTemp datetime,@endTemp datetime;
set @startTemp=@StartTime;
set @endTemp=@EndTime;
select a.RowID,a.DiaphragmNo,a.BatchNo,a.PrdType,a.Qty,a.BagNo,a.VFMin,a.VFMax,a.VFAvg,a.VFStd,a.IVMin,a.IVMax,a.IVAvg,a.IVStd,a.WLDMin,a.WLDMax,a.WLDAvg, 
                a.WLDStd,a.PONo,b.UserName, a.CreateTime from UT_ChipPara as a inner join T_User as b on a.UserId=b.UserId 
                where a.CreateTime between @startTemp and @endTemp and (a.LockStatus is null or a.LockStatus<>'true')";
            // Each clause appended here has a matching AddInParameter block below, guarded by the
            // same test. If one side changes without the other, the command either references an
            // unbound parameter or carries one the SQL never uses.
            if (!string.IsNullOrEmpty(para.DiaphragmNo))
            {
                cmdText += " and a.DiaphragmNo=@DiaphragmNo";
            }
            if (!string.IsNullOrEmpty(para.PrdType))
            {
                cmdText += " and a.PrdType=@PrdType";
            }
            if (!string.IsNullOrEmpty(para.PONo))
            {
                cmdText += " and a.PONo=@PONo";
            }
            // IVMin and IVMax are the only fields compared as a range. For example, para.IVMin = 5
            // keeps rows whose IVMin is at least 5, and para.IVMax = 20 keeps rows whose IVMax is
            // at most 20. Every other numeric field below must match exactly.
            if (para.IVMin != 0)
            {
                cmdText += " and a.IVMin>=@IVMin";
            }
            if (para.IVMax != 0)
            {
                cmdText += " and a.IVMax<=@IVMax";
            }
            if (para.IVAvg != 0)
            {
                cmdText += " and a.IVAvg=@IVAvg";
            }
            if (para.IVStd != 0)
            {
                cmdText += " and a.IVStd=@IVStd";
            }
            if (para.VFMin != 0)
            {
                cmdText += " and a.VFMin=@VFMin";
            }
            if (para.VFMax != 0)
            {
                cmdText += " and a.VFMax=@VFMax";
            }
            if (para.VFAvg != 0)
            {
                cmdText += " and a.VFAvg=@VFAvg";
            }
            if (para.VFStd != 0)
            {
                cmdText += " and a.VFStd=@VFStd";
            }
            if (para.WLDMin != 0)
            {
                cmdText += " and a.WLDMin=@WLDMin";
            }
            if (para.WLDMax != 0)
            {
                cmdText += " and a.WLDMax=@WLDMax";
            }
            if (para.WLDAvg != 0)
            {
                cmdText += " and a.WLDAvg=@WLDAvg";
            }
            if (para.WLDStd != 0)
            {
                cmdText += " and a.WLDStd=@WLDStd";
            }
            // Ascending creation time puts the oldest rows first. Any consumer that takes rows in
            // list order, such as GetCongruentChip, will therefore pick the oldest matching rows
            // first when given this list.
            cmdText += " order by a.CreateTime asc";
            // The catch only rethrows with throw;, which keeps the original exception and stack
            // trace. The using blocks still dispose the reader and command on the way out.
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    // startTime and endTime are always bound, whatever else is set, because the
                    // time window is part of the fixed SQL text.
                    db.AddInParameter(cmd, "@startTime", System.Data.DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", System.Data.DbType.DateTime, endTime);
                    if (!string.IsNullOrEmpty(para.DiaphragmNo))
                    {
                        db.AddInParameter(cmd, "@DiaphragmNo", System.Data.DbType.String, para.DiaphragmNo);
                    }
                    if (!string.IsNullOrEmpty(para.PrdType))
                    {
                        db.AddInParameter(cmd, "@PrdType", System.Data.DbType.String, para.PrdType);
                    }
                    if (!string.IsNullOrEmpty(para.PONo))
                    {
                        db.AddInParameter(cmd, "@PONo", System.Data.DbType.String, para.PONo);
                    }
                    if (para.IVMin != 0)
                    {
                        db.AddInParameter(cmd, "@IVMin", System.Data.DbType.Decimal, para.IVMin);
                    }
                    if (para.IVMax != 0)
                    {
                        db.AddInParameter(cmd, "@IVMax", System.Data.DbType.Decimal, para.IVMax);
                    }
                    if (para.IVAvg != 0)
                    {
                        db.AddInParameter(cmd, "@IVAvg", System.Data.DbType.Decimal, para.IVAvg);
                    }
                    if (para.IVStd != 0)
                    {
                        db.AddInParameter(cmd, "@IVStd", System.Data.DbType.Decimal, para.IVStd);
                    }
                    if (para.VFMin != 0)
                    {
                        db.AddInParameter(cmd, "@VFMin", System.Data.DbType.Decimal, para.VFMin);
                    }
                    if (para.VFMax != 0)
                    {
                        db.AddInParameter(cmd, "@VFMax", System.Data.DbType.Decimal, para.VFMax);
                    }
                    if (para.VFAvg != 0)
                    {
                        db.AddInParameter(cmd, "@VFAvg", System.Data.DbType.Decimal, para.VFAvg);
                    }
                    if (para.VFStd != 0)
                    {
                        db.AddInParameter(cmd, "@VFStd", System.Data.DbType.Decimal, para.VFStd);
                    }
                    if (para.WLDMin != 0)
                    {
                        db.AddInParameter(cmd, "@WLDMin", System.Data.DbType.Decimal, para.WLDMin);
                    }
                    if (para.WLDMax != 0)
                    {
                        db.AddInParameter(cmd, "@WLDMax", System.Data.DbType.Decimal, para.WLDMax);
                    }
                    if (para.WLDAvg != 0)
                    {
                        db.AddInParameter(cmd, "@WLDAvg", System.Data.DbType.Decimal, para.WLDAvg);
                    }
                    if (para.WLDStd != 0)
                    {
                        db.AddInParameter(cmd, "@WLDStd", System.Data.DbType.Decimal, para.WLDStd);
                    }
                    // Each row becomes a new ChipPara. Columns are read by name, so the select
                    // list and these names must stay in agreement. UserName comes from the joined
                    // T_User row, not from UT_ChipPara.
                    using (System.Data.IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {
                            ChipPara a = new ChipPara();
                            a.RowID = ReaderHelper.GetValue<Guid>(read, "RowID");
                            a.DiaphragmNo = ReaderHelper.GetValue<string>(read, "DiaphragmNo");
                            a.BatchNo = ReaderHelper.GetValue<string>(read, "BatchNo");
                            a.PrdType = ReaderHelper.GetValue<string>(read, "PrdType");
                            a.Qty = ReaderHelper.GetValue<decimal>(read, "Qty");
                            a.BagNo = ReaderHelper.GetValue<string>(read, "BagNo");
                            a.VFMin = ReaderHelper.GetValue<decimal>(read, "VFMin");
                            a.VFMax = ReaderHelper.GetValue<decimal>(read, "VFMax");
                            a.VFAvg = ReaderHelper.GetValue<decimal>(read, "VFAvg");
                            a.VFStd = ReaderHelper.GetValue<decimal>(read, "VFStd");
                            a.IVMin = ReaderHelper.GetValue<decimal>(read, "IVMin");
                            a.IVMax = ReaderHelper.GetValue<decimal>(read, "IVMax");
                            a.IVAvg = ReaderHelper.GetValue<decimal>(read, "IVAvg");
                            a.IVStd = ReaderHelper.GetValue<decimal>(read, "IVStd");
                            a.WLDMin = ReaderHelper.GetValue<decimal>(read, "WLDMin");
                            a.WLDMax = ReaderHelper.GetValue<decimal>(read, "WLDMax");
                            a.WLDAvg = ReaderHelper.GetValue<decimal>(read, "WLDAvg");
                            a.WLDStd = ReaderHelper.GetValue<decimal>(read, "WLDStd");
                            a.PONo = ReaderHelper.GetValue<string>(read, "PONo");
                            a.UserName = ReaderHelper.GetValue<string>(read, "UserName");
                            a.CreateTime = ReaderHelper.GetValue<DateTime>(read, "CreateTime");

                            lst.Add(a);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // When nothing matches, an empty list is returned rather than null.
            return lst;
        }
        /// <summary>
        /// Uses the same filter building, parameter binding and mapping as the time-range Get, but
        /// reads UT_ChipPara_Out. It applies no LockStatus condition, so every row in the window is
        /// eligible.
        /// </summary>
        public IList<ChipPara> GetOut(DateTime startTime, DateTime endTime, ChipPara para)
        {
            IList<ChipPara> lst = new List<ChipPara>();
            // The trailing space in the base text keeps the appended " and ..." clauses separated.
            // As above, the inner join to T_User drops rows without a matching user.
            string cmdText = @"declare @startTemp datetime,@endTemp datetime;
set @startTemp=@StartTime;
set @endTemp=@EndTime;
select a.RowID,a.DiaphragmNo,a.BatchNo,a.PrdType,a.Qty,a.BagNo,a.VFMin,a.VFMax,a.VFAvg,a.VFStd,a.IVMin,a.IVMax,a.IVAvg,a.IVStd,a.WLDMin,a.WLDMax,a.WLDAvg, 
                a.WLDStd,a.PONo,b.UserName, a.CreateTime from UT_ChipPara_Out as a inner join T_User as b on a.UserId=b.UserId 
                where a.CreateTime between @startTemp and @endTemp ";
            // These clause tests must stay identical to the parameter tests further down, exactly
            // as in the other time-range query.
            if (!string.IsNullOrEmpty(para.DiaphragmNo))
            {
                cmdText += " and a.DiaphragmNo=@DiaphragmNo";
            }
            if (!string.IsNullOrEmpty(para.PrdType))
            {
                cmdText += " and a.PrdType=@PrdType";
            }
            if (!string.IsNullOrEmpty(para.PONo))
            {
                cmdText += " and a.PONo=@PONo";
            }
            if (para.IVMin != 0)
            {
                cmdText += " and a.IVMin>=@IVMin";
            }
            if (para.IVMax != 0)
            {
                cmdText += " and a.IVMax<=@IVMax";
            }
            if (para.IVAvg != 0)
            {
                cmdText += " and a.IVAvg=@IVAvg";
            }
            if (para.IVStd != 0)
            {
                cmdText += " and a.IVStd=@IVStd";
            }
            if (para.VFMin != 0)
            {
                cmdText += " and a.VFMin=@VFMin";
            }
            if (para.VFMax != 0)
            {
                cmdText += " and a.VFMax=@VFMax";
            }
            if (para.VFAvg != 0)
            {
                cmdText += " and a.VFAvg=@VFAvg";
            }
            if (para.VFStd != 0)
            {
                cmdText += " and a.VFStd=@VFStd";
            }
            if (para.WLDMin != 0)
            {
                cmdText += " and a.WLDMin=@WLDMin";
            }
            if (para.WLDMax != 0)
            {
                cmdText += " and a.WLDMax=@WLDMax";
            }
            if (para.WLDAvg != 0)
            {
                cmdText += " and a.WLDAvg=@WLDAvg";
            }
            if (para.WLDStd != 0)
            {
                cmdText += " and a.WLDStd=@WLDStd";
            }
            cmdText += " order by a.CreateTime asc";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(cmd, "@startTime", System.Data.DbType.DateTime, startTime);
                    db.AddInParameter(cmd, "@endTime", System.Data.DbType.DateTime, endTime);
                    if (!string.IsNullOrEmpty(para.DiaphragmNo))
                    {
                        db.AddInParameter(cmd, "@DiaphragmNo", System.Data.DbType.String, para.DiaphragmNo);
                    }
                    if (!string.IsNullOrEmpty(para.PrdType))
                    {
                        db.AddInParameter(cmd, "@PrdType", System.Data.DbType.String, para.PrdType);
                    }
                    if (!string.IsNullOrEmpty(para.PONo))
                    {
                        db.AddInParameter(cmd, "@PONo", System.Data.DbType.String, para.PONo);
                    }
                    if (para.IVMin != 0)
                    {
                        db.AddInParameter(cmd, "@IVMin", System.Data.DbType.Decimal, para.IVMin);
                    }
                    if (para.IVMax != 0)
                    {
                        db.AddInParameter(cmd, "@IVMax", System.Data.DbType.Decimal, para.IVMax);
                    }
                    if (para.IVAvg != 0)
                    {
                        db.AddInParameter(cmd, "@IVAvg", System.Data.DbType.Decimal, para.IVAvg);
                    }
                    if (para.IVStd != 0)
                    {
                        db.AddInParameter(cmd, "@IVStd", System.Data.DbType.Decimal, para.IVStd);
                    }
                    if (para.VFMin != 0)
                    {
                        db.AddInParameter(cmd, "@VFMin", System.Data.DbType.Decimal, para.VFMin);
                    }
                    if (para.VFMax != 0)
                    {
                        db.AddInParameter(cmd, "@VFMax", System.Data.DbType.Decimal, para.VFMax);
                    }
                    if (para.VFAvg != 0)
                    {
                        db.AddInParameter(cmd, "@VFAvg", System.Data.DbType.Decimal, para.VFAvg);
                    }
                    if (para.VFStd != 0)
                    {
                        db.AddInParameter(cmd, "@VFStd", System.Data.DbType.Decimal, para.VFStd);
                    }
                    if (para.WLDMin != 0)
                    {
                        db.AddInParameter(cmd, "@WLDMin", System.Data.DbType.Decimal, para.WLDMin);
                    }
                    if (para.WLDMax != 0)
                    {
                        db.AddInParameter(cmd, "@WLDMax", System.Data.DbType.Decimal, para.WLDMax);
                    }
                    if (para.WLDAvg != 0)
                    {
                        db.AddInParameter(cmd, "@WLDAvg", System.Data.DbType.Decimal, para.WLDAvg);
                    }
                    if (para.WLDStd != 0)
                    {
                        db.AddInParameter(cmd, "@WLDStd", System.Data.DbType.Decimal, para.WLDStd);
                    }
                    using (System.Data.IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {
                            ChipPara a = new ChipPara();
                            a.RowID = ReaderHelper.GetValue<Guid>(read, "RowID");
                            a.DiaphragmNo = ReaderHelper.GetValue<string>(read, "DiaphragmNo");
                            a.BatchNo = ReaderHelper.GetValue<string>(read, "BatchNo");
                            a.PrdType = ReaderHelper.GetValue<string>(read, "PrdType");
                            a.Qty = ReaderHelper.GetValue<decimal>(read, "Qty");
                            a.BagNo = ReaderHelper.GetValue<string>(read, "BagNo");
                            a.VFMin = ReaderHelper.GetValue<decimal>(read, "VFMin");
                            a.VFMax = ReaderHelper.GetValue<decimal>(read, "VFMax");
                            a.VFAvg = ReaderHelper.GetValue<decimal>(read, "VFAvg");
                            a.VFStd = ReaderHelper.GetValue<decimal>(read, "VFStd");
                            a.IVMin = ReaderHelper.GetValue<decimal>(read, "IVMin");
                            a.IVMax = ReaderHelper.GetValue<decimal>(read, "IVMax");
                            a.IVAvg = ReaderHelper.GetValue<decimal>(read, "IVAvg");
                            a.IVStd = ReaderHelper.GetValue<decimal>(read, "IVStd");
                            a.WLDMin = ReaderHelper.GetValue<decimal>(read, "WLDMin");
                            a.WLDMax = ReaderHelper.GetValue<decimal>(read, "WLDMax");
                            a.WLDAvg = ReaderHelper.GetValue<decimal>(read, "WLDAvg");
                            a.WLDStd = ReaderHelper.GetValue<decimal>(read, "WLDStd");
                            a.PONo = ReaderHelper.GetValue<string>(read, "PONo");
                            a.UserName = ReaderHelper.GetValue<string>(read, "UserName");
                            a.CreateTime = ReaderHelper.GetValue<DateTime>(read, "CreateTime");

                            lst.Add(a);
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
        /// Looks up the DiaphragmNo values recorded against one PONo in UT_ChipPara. Only
        /// DiaphragmNo is filled in each returned ChipPara; all other properties keep their
        /// defaults. Unlike the other reads, there is no LockStatus filter, no time filter and no
        /// ordering, so rows come back in whatever order the database returns them.
        /// </summary>
        public IList<ChipPara> Get(string PONo)
        {
            IList<ChipPara> lst = new List<ChipPara>();
            string cmdText = @"select DiaphragmNo from UT_ChipPara where PONo=@PONo";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    // PONo is always bound as given. The WHERE clause is fixed, so no empty check
                    // is made here.
                    db.AddInParameter(cmd, "@PONo", System.Data.DbType.String, PONo);
                    using (System.Data.IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {
                            ChipPara a = new ChipPara();
                            a.DiaphragmNo = ReaderHelper.GetValue<string>(read, "DiaphragmNo");

                            lst.Add(a);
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
        /// Returns every unlocked UT_ChipPara row with its user name, oldest first, with no time
        /// window and no field filters.
        /// </summary>
        public IList<ChipPara> Get()
        {
            IList<ChipPara> lst = new List<ChipPara>();
            // "where 1=1" adds no condition; the LockStatus test is the only real filter here.
            string cmdText = @"select a.RowID,a.DiaphragmNo,a.BatchNo,a.PrdType,a.Qty,a.BagNo,a.VFMin,a.VFMax,a.VFAvg,a.VFStd,a.IVMin,a.IVMax,a.IVAvg,a.IVStd,a.WLDMin,a.WLDMax,a.WLDAvg, 
                a.WLDStd,a.PONo,b.UserName, a.CreateTime from UT_ChipPara as a inner join T_User as b on a.UserId=b.UserId 
                where 1=1 and (a.LockStatus is null or a.LockStatus<>'true') order by a.CreateTime asc";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    using (System.Data.IDataReader read = db.ExecuteReader(cmd))
                    {
                        while (read.Read())
                        {
                            ChipPara a = new ChipPara();
                            a.RowID = ReaderHelper.GetValue<Guid>(read, "RowID");
                            a.DiaphragmNo = ReaderHelper.GetValue<string>(read, "DiaphragmNo");
                            a.BatchNo = ReaderHelper.GetValue<string>(read, "BatchNo");
                            a.PrdType = ReaderHelper.GetValue<string>(read, "PrdType");
                            a.Qty = ReaderHelper.GetValue<decimal>(read, "Qty");
                            a.BagNo = ReaderHelper.GetValue<string>(read, "BagNo");
                            a.VFMin = ReaderHelper.GetValue<decimal>(read, "VFMin");
                            a.VFMax = ReaderHelper.GetValue<decimal>(read, "VFMax");
                            a.VFAvg = ReaderHelper.GetValue<decimal>(read, "VFAvg");
                            a.VFStd = ReaderHelper.GetValue<decimal>(read, "VFStd");
                            a.IVMin = ReaderHelper.GetValue<decimal>(read, "IVMin");
                            a.IVMax = ReaderHelper.GetValue<decimal>(read, "IVMax");
                            a.IVAvg = ReaderHelper.GetValue<decimal>(read, "IVAvg");
                            a.IVStd = ReaderHelper.GetValue<decimal>(read, "IVStd");
                            a.WLDMin = ReaderHelper.GetValue<decimal>(read, "WLDMin");
                            a.WLDMax = ReaderHelper.GetValue<decimal>(read, "WLDMax");
                            a.WLDAvg = ReaderHelper.GetValue<decimal>(read, "WLDAvg");
                            a.WLDStd = ReaderHelper.GetValue<decimal>(read, "WLDStd");
                            a.PONo = ReaderHelper.GetValue<string>(read, "PONo");
                            a.UserName = ReaderHelper.GetValue<string>(read, "UserName");
                            a.CreateTime = ReaderHelper.GetValue<DateTime>(read, "CreateTime");

                            lst.Add(a);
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
        /// Inserts every item of lst into UT_ChipPara, stamping each with a new RowID, the given
        /// UserId and the current time. Returns true when the summed affected-row count reaches
        /// lst.Count. An empty list inserts nothing and returns true, since 0 &gt;= 0.
        /// </summary>
        public bool Add(IList<ChipPara> lst, string UserId)
        {
            int result = 0;
            string cmdText = @"insert into UT_ChipPara (RowID, DiaphragmNo, BatchNo, PrdType, Qty, BagNo, VFMin, VFMax, VFAvg, VFStd, IVMin, IVMax, IVAvg, IVStd, WLDMin, WLDMax, WLDAvg, WLDStd, PONo, UserId, CreateTime) 
                values (@RowID,@DiaphragmNo,@BatchNo,@PrdType,@Qty,@BagNo,@VFMin,@VFMax,@VFAvg,@VFStd,@IVMin,@IVMax,@IVAvg,@IVStd,@WLDMin,@WLDMax,@WLDAvg,@WLDStd,@PONo,@UserId,@CreateTime)";
            try
            {
                using (DbCommand cmd = db.GetSqlStringCommand(cmdText))
                {
                    // Parameters are declared once, with types only. The loop below reassigns
                    // their values for each item and reruns the same command, one statement per
                    // item, with no transaction passed.
                    db.AddInParameter(cmd, "@RowID", System.Data.DbType.Guid);
                    db.AddInParameter(cmd, "@DiaphragmNo", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@BatchNo", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@PrdType", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@Qty", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@BagNo", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@VFMin", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@VFMax", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@VFAvg", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@VFStd", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@IVMin", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@IVMax", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@IVAvg", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@IVStd", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@WLDMin", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@WLDMax", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@WLDAvg", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@WLDStd", System.Data.DbType.Decimal);
                    db.AddInParameter(cmd, "@PONo", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@UserId", System.Data.DbType.String);
                    db.AddInParameter(cmd, "@CreateTime", System.Data.DbType.DateTime);
                    //添加
                    foreach (ChipPara info in lst)
                    {
                        // A fresh Guid is generated per row, so any RowID already set on the
                        // incoming item is ignored.
                        cmd.Parameters["@RowID"].Value = Guid.NewGuid();
                        cmd.Parameters["@DiaphragmNo"].Value = info.DiaphragmNo;
                        cmd.Parameters["@BatchNo"].Value = info.BatchNo;
                        cmd.Parameters["@PrdType"].Value = info.PrdType;
                        cmd.Parameters["@Qty"].Value = info.Qty;
                        cmd.Parameters["@BagNo"].Value = info.BagNo;
                        cmd.Parameters["@VFMin"].Value = info.VFMin;
                        cmd.Parameters["@VFMax"].Value = info.VFMax;
                        cmd.Parameters["@VFAvg"].Value = info.VFAvg;
                        cmd.Parameters["@VFStd"].Value = info.VFStd;
                        cmd.Parameters["@IVMin"].Value = info.IVMin;
                        cmd.Parameters["@IVMax"].Value = info.IVMax;
                        cmd.Parameters["@IVAvg"].Value = info.IVAvg;
                        cmd.Parameters["@IVStd"].Value = info.IVStd;
                        cmd.Parameters["@WLDMin"].Value = info.WLDMin;
                        cmd.Parameters["@WLDMax"].Value = info.WLDMax;
                        cmd.Parameters["@WLDAvg"].Value = info.WLDAvg;
                        cmd.Parameters["@WLDStd"].Value = info.WLDStd;
                        cmd.Parameters["@PONo"].Value = info.PONo;
                        cmd.Parameters["@UserId"].Value = UserId;
                        // DateTime.Now is read per row, so items inserted in one call can get
                        // slightly different CreateTime values.
                        cmd.Parameters["@CreateTime"].Value = DateTime.Now;
                        result += db.ExecuteNonQuery(cmd);
                    }
                }
            }
            catch
            {
                throw;
            }
            // Each insert affects one row, so for three items result is 3, and 3 >= 3 gives true.
            return result >= lst.Count;
        }
        /// <summary>
        /// Walks lst in its given order and keeps rows whose VF, IV and WLD ranges lie wholly
        /// inside the matching ranges of chip. It accumulates their Qty until the running total
        /// reaches MENGE. Unlike the queries, zero bounds in chip are compared like any other
        /// value, so chip.VFMax = 0 admits only rows whose VFMax is at most 0.
        /// </summary>
        public IList<ChipPara> GetCongruentChip(ChipPara chip, IList<ChipPara> lst, decimal MENGE)
        {
            try
            {
                decimal qty = 0;
                IList<ChipPara> result = new List<ChipPara>();
                bool congruent = false;
                // Each failed range test resets congruent and moves on to the next item. An item
                // therefore reaches the quantity step only after passing all three range tests.
                foreach (ChipPara info in lst)
                {
                    //电压：批次电压最小值大于等于要求的最小电压并且批次的电压最大值小于等于要求最大电压，认为批次符合电压要求；否则不符合
                    if (info.VFMin >= chip.VFMin && info.VFMax <= chip.VFMax)
                    {
                        congruent = true;
                    }
                    else
                    {
                        congruent = false;
                        continue;
                    }
                    //电流：批次电流最小值大于等于要求的最小电流并且批次的电流最大值小于等于要求最大电流，认为批次符合电流要求；否则不符合
                    if (congruent && info.IVMin >= chip.IVMin && info.IVMax <= chip.IVMax)
                    {
                        congruent = true;
                    }
                    else
                    {
                        congruent = false;
                        continue;
                    }
                    //波长：批次波长最小值大于等于要求的最小波长并且批次的波长最大值小于等于要求最大波长，认为批次符合波长要求；否则不符合
                    if (congruent && info.WLDMin >= chip.WLDMin && info.WLDMax <= chip.WLDMax)
                    {
                        congruent = true;
                    }
                    else
                    {
                        congruent = false;
                        continue;
                    }
                    //数量：符合以上要求并且 数量小于实际同意数量的批次被选择，数量计算超过同意数量则停止循环，否则继续
                    if (congruent && qty < MENGE)
                    {
                        qty += info.Qty;
                        result.Add(info);
                    }
                }
                return result;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Deletes each item's row by RowID on the caller's transaction and returns true when the
        /// deleted-row count reaches list.Count. Committing or rolling back is left to the caller.
        /// An empty list returns true, while any RowID with no matching row adds 0 and makes the
        /// result false.
        /// </summary>
        public bool Delete(SqlTransaction trans, IList<ChipPara> list)
        {
            int count = 0;
            string cmdText = @"delete from UT_ChipPara where RowID=@RowID";
            try
            {
                // Creating the command from trans.Connection and setting cmd.Transaction puts
                // every delete in the same transaction. SqlClient refuses to execute a command on
                // a connection with a pending local transaction unless the command's Transaction
                // is set.
                using (SqlCommand cmd = trans.Connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    cmd.Transaction = trans;
                    //添加命令的输入参数
                    db.AddInParameter(cmd, "@RowID", System.Data.DbType.Guid);
                    foreach (ChipPara info in list)
                    {
                        // The single parameter is reused, with its value replaced for each item
                        // before the delete executes.
                        cmd.Parameters["@RowID"].Value = info.RowID;
                        count += cmd.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                throw;
            }
            return count >= list.Count;
        }
    }
}
