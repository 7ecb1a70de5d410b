/*
 * Reads and writes defect records in the UT_Defect table, each tied to a process in UT_Process,
 * through the inherited db helper from BaseDAL. Each method builds a parameterised SQL command,
 * runs it, and maps reader rows to Defect objects by column name with ReaderHelper.GetValue. Add
 * fixes a new row's status and creation time. Update edits only the descriptive columns, so status
 * and ordering change only through UpdateStatus and UpdateIdx. GetMaxIdx and UpdateIdx work on the
 * per-process Idx column that orders defects in both Get overloads.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.BaseInfo;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class DefectDAL : BaseDAL
    {
        /// <summary>
        /// Returns every defect with no filter, sorted by ProcessID and then Idx. The inner join
        /// drops any defect whose ProcessID has no UT_Process row. DefectName is rebuilt in SQL as
        /// the process name, " - ", and the defect name; for example, process "Weld" and defect
        /// "Crack" yield "Weld - Crack". Only six columns are read, so the other Defect properties
        /// keep their defaults.
        /// </summary>
        public IList<Defect> Get()
        {
            IList<Defect> defectSet = new List<Defect>();
            string cmdText = @"SELECT A.DefectID, A.DefectCode, B.ProcessName +' - ' + A.DefectName AS DefectName, A.RecStatus, A.ProcessID, A.RefProcessID
FROM UT_Defect AS A INNER JOIN
      UT_Process AS B ON A.ProcessID = B.ProcessID
ORDER BY A.ProcessID, Idx;";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    using (IDataReader read = db.ExecuteReader(dbCmd))
                    {
                        while (read.Read())
                        {
                            Defect obj = new Defect();
                            obj.DefectID = ReaderHelper.GetValue<Guid>(read, "DefectID");
                            obj.DefectCode = ReaderHelper.GetValue<string>(read, "DefectCode");
                            obj.DefectName = ReaderHelper.GetValue<string>(read, "DefectName");
                            obj.RecStatus = ReaderHelper.GetValue<bool>(read, "RecStatus");
                            obj.ProcessID = ReaderHelper.GetValue<Guid>(read, "ProcessID");
                            obj.RefProcessID = ReaderHelper.GetValue<Guid>(read, "RefProcessID");
                            defectSet.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return defectSet;
        }
        /// <summary>
        /// Returns the defects of one process, sorted by Idx. When useStatus is true, only rows
        /// whose RecStatus equals recStatus are kept; when it is false, recStatus is ignored. The
        /// LEFT JOIN on RefProcessID keeps defects that have no reference process, and their
        /// RefProcessName comes back NULL.
        /// </summary>
        public IList<Defect> Get(Guid processID, bool useStatus, bool recStatus)
        {
            IList<Defect> defectSet = new List<Defect>();
            string cmdText = @"SELECT   A.DefectID, A.DefectCode, A.DefectName, A.DefectDesc, A.RecStatus, A.CreateTime, A.ProcessID, B.ProcessName, A.Idx, 
                A.RefProcessID, C.ProcessName AS RefProcessName
FROM      UT_Defect AS A INNER JOIN
                UT_Process AS B ON A.ProcessID = B.ProcessID LEFT JOIN
                UT_Process AS C ON A.RefProcessID = C.ProcessID
WHERE   (A.ProcessID = @prs){0}
ORDER BY Idx;";
            // Fills the {0} slot with either the status clause or nothing. The matching @status
            // parameter is added below under the same useStatus test, so the SQL text and the
            // parameter list always agree.
            cmdText = string.Format(cmdText, useStatus ? "AND (A.RecStatus = @status)" : string.Empty);
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    db.AddInParameter(dbCmd, "@prs", DbType.Guid, processID);
                    if (useStatus)
                    {
                        db.AddInParameter(dbCmd, "@status", DbType.Boolean, recStatus);
                    }
                    using (IDataReader read = db.ExecuteReader(dbCmd))
                    {
                        while (read.Read())
                        {
                            Defect obj = new Defect();
                            obj.DefectID = ReaderHelper.GetValue<Guid>(read, "DefectID");
                            obj.DefectCode = ReaderHelper.GetValue<string>(read, "DefectCode");
                            obj.DefectName = ReaderHelper.GetValue<string>(read, "DefectName");
                            obj.DefectDesc = ReaderHelper.GetValue<string>(read, "DefectDesc");
                            obj.RecStatus = ReaderHelper.GetValue<bool>(read, "RecStatus");
                            obj.CreateTime = ReaderHelper.GetValue<DateTime>(read, "CreateTime");
                            // Set from the argument instead of read from the row, because the
                            // WHERE clause already restricts every row to this ProcessID.
                            obj.ProcessID = processID;
                            obj.ProcessName = ReaderHelper.GetValue<string>(read, "ProcessName");
                            obj.Idx = ReaderHelper.GetValue<int>(read, "Idx");
                            obj.RefProcessID = ReaderHelper.GetValue<Guid>(read, "RefProcessID");
                            obj.RefProcessName = ReaderHelper.GetValue<string>(read, "RefProcessName");
                            defectSet.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return defectSet;
        }
        /// <summary>
        /// Returns the highest Idx among the given process's defects. MAX without GROUP BY always
        /// produces exactly one row, so Read succeeds even when the process has no defects. In that
        /// case the row holds NULL, and the result is whatever ReaderHelper.GetValue returns for a
        /// NULL int.
        /// </summary>
        public int GetMaxIdx(Guid processID)
        {
            int idx = 0;
            string cmdText = "SELECT MAX(Idx) AS Idx FROM UT_Defect WHERE (ProcessID = @prs);";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    db.AddInParameter(dbCmd, "@prs", DbType.Guid, processID);
                    using (IDataReader read = db.ExecuteReader(dbCmd))
                    {
                        if (read.Read())
                        {
                            idx = ReaderHelper.GetValue<int>(read, "Idx");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return idx;
        }
        /// <summary>
        /// Inserts one defect. The caller supplies DefectID and Idx. RecStatus is always stored as
        /// 1 and CreateTime comes from the server clock, so those two properties on obj are
        /// ignored. Returns true when a row was inserted.
        /// </summary>
        public bool Add(Defect obj)
        {
            string cmdText = @"INSERT INTO UT_Defect
      (DefectID, ProcessID, RefProcessID, DefectCode, DefectName, DefectDesc, RecStatus, CreateTime, Idx)
VALUES (@defectID,@prsID,@refPrsID,@code,@name,@desc,1,GETDATE(),@idx);";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCmd, "@defectID", DbType.Guid, obj.DefectID);
                db.AddInParameter(dbCmd, "@prsID", DbType.Guid, obj.ProcessID);
                db.AddInParameter(dbCmd, "@refPrsID", DbType.Guid, obj.RefProcessID);
                db.AddInParameter(dbCmd, "@code", DbType.String, obj.DefectCode);
                db.AddInParameter(dbCmd, "@name", DbType.String, obj.DefectName);
                db.AddInParameter(dbCmd, "@desc", DbType.String, obj.DefectDesc);
                db.AddInParameter(dbCmd, "@idx", DbType.Int32, obj.Idx);
                try
                {
                    return db.ExecuteNonQuery(dbCmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Deletes by DefectID alone; every other property of obj is ignored. Returns false when no
        /// row has that ID.
        /// </summary>
        public bool Delete(Defect obj)
        {
            string cmdText = @"Delete From UT_Defect WHERE DefectID = @id;";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCmd, "@id", DbType.Guid, obj.DefectID);
                try
                {
                    return db.ExecuteNonQuery(dbCmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Rewrites the process links, code, name and description of the row matching DefectID.
        /// RecStatus, CreateTime and Idx are left unchanged. Returns false when no row matches.
        /// </summary>
        public bool Update(Defect obj)
        {
            string cmdText = @"UPDATE UT_Defect
SET ProcessID = @prsID, RefProcessID = @refPrsID, DefectCode = @code, DefectName = @name, 
      DefectDesc = @desc
WHERE (DefectID = @defectID);";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCmd, "@defectID", DbType.Guid, obj.DefectID);
                db.AddInParameter(dbCmd, "@prsID", DbType.Guid, obj.ProcessID);
                db.AddInParameter(dbCmd, "@refPrsID", DbType.Guid, obj.RefProcessID);
                db.AddInParameter(dbCmd, "@code", DbType.String, obj.DefectCode);
                db.AddInParameter(dbCmd, "@name", DbType.String, obj.DefectName);
                db.AddInParameter(dbCmd, "@desc", DbType.String, obj.DefectDesc);
                try
                {
                    return db.ExecuteNonQuery(dbCmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Changes only RecStatus for the given DefectID. Returns false when no row matches.
        /// </summary>
        public bool UpdateStatus(Defect obj)
        {
            string cmdText = "UPDATE UT_Defect SET RecStatus = @status WHERE (DefectID = @defectID);";
            using (DbCommand dbCmd = db.GetSqlStringCommand(cmdText))
            {
                db.AddInParameter(dbCmd, "@defectID", DbType.Guid, obj.DefectID);
                db.AddInParameter(dbCmd, "@status", DbType.Boolean, obj.RecStatus);
                try
                {
                    return db.ExecuteNonQuery(dbCmd) > 0;
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Writes the Idx of every defect in the list in one pass: a bulk copy loads the pairs into
        /// a temporary table, and a joined UPDATE then applies them. A local temp table exists only
        /// in the session that created it, so creating #TMP, the bulk copy and the UPDATE must all
        /// run in this order on the same connection, cnn.
        /// </summary>
        public void UpdateIdx(IList<Defect> defectSet)
        {
            // An empty list returns before any connection is opened.
            if (defectSet.Count == 0) { return; }
            using (SqlConnection cnn = db.CreateConnection() as SqlConnection)
            {
                if (cnn.State == ConnectionState.Closed) { cnn.Open(); }
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    // WHERE 1=2 copies no rows, so #TMP is created empty with a uniqueidentifier
                    // DefectID column and an int Idx column, which is the shape the bulk copy
                    // needs.
                    cmd.CommandText = "Select NEWID() AS DefectID, 0 AS Idx INTO #TMP WHERE 1=2;";
                    cmd.ExecuteNonQuery();
                }
                using (SqlBulkCopy bulk = new SqlBulkCopy(cnn))
                {
                    // Only DefectID and Idx are mapped, so every other column produced by
                    // ListToDataTable is left out of #TMP.
                    var col1 = new SqlBulkCopyColumnMapping("DefectID", "DefectID");
                    bulk.ColumnMappings.Add(col1);
                    var col2 = new SqlBulkCopyColumnMapping("Idx", "Idx");
                    bulk.ColumnMappings.Add(col2);
                    bulk.DestinationTableName = "#TMP";
                    DataTable dt = _Collection.ListToDataTable(defectSet);
                    try
                    {
                        bulk.WriteToServer(dt);
                    }
                    catch
                    {
                        throw;
                    }
                }
                // Entries whose DefectID is not in UT_Defect match nothing in the join and are
                // skipped without an error.
                string cmdText = "UPDATE A SET A.Idx = B.Idx FROM UT_Defect A INNER JOIN [#TMP] B ON A.DefectID = B.DefectID;";
                using (SqlCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    try
                    {
                        cmd.ExecuteNonQuery();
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
