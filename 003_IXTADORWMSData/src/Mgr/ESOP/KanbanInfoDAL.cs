/*
 * Maintains the KanbanInfo table, where each row registers a kanban unit by IP address and name.
 * The class keeps the same shape as the document table code: an optionally filtered list, a single
 * lookup keyed on IP address with an isExists flag, and insert, update, status change and delete
 * keyed on KBID. SQL is fixed text plus optional fragments, values travel as parameters through
 * the inherited db object, and writes stamp ModifyTime with the server clock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity.Mgr.ESOP;

namespace IXTADOR.WMS.Data.Mgr.ESOP
{
    public class KanbanInfoDAL:BaseDAL
    {
        /// <summary>
        /// Returns all units newest ModifyTime first, or only those whose IPAddr equals ipAddr when
        /// it is non-empty.
        /// </summary>
        public IList<KanbanInfo> Get(string ipAddr)
        {
            var list = new List<KanbanInfo>();

            var sql = @"SELECT     KBID, IPAddr, KBName, UserID, ModifyTime, RecStatus
FROM         KanbanInfo
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";

            var isEnable = !string.IsNullOrEmpty(ipAddr);

            // An empty or null ipAddr replaces the placeholder with an empty string, leaving
            // "WHERE (1 = 1)" which matches every row.
            sql=string.Format(sql,isEnable?" AND (IPAddr = @ip)":string.Empty);
            using (var cmd = db.GetSqlStringCommand(sql))
            {
                if (isEnable)
                {
                    db.AddInParameter(cmd, "@ip", DbType.String, ipAddr);
                }

                using (var reader = db.ExecuteReader(cmd))
                {
                    while(reader.Read())
                    {
                        var obj = new KanbanInfo();

                        obj.KBID = ReaderHelper.GetValue<Guid>(reader, "KBID");
                        obj.IPAddr = ReaderHelper.GetValue<string>(reader, "IPAddr");
                        obj.KBName = ReaderHelper.GetValue<string>(reader, "KBName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");

                        list.Add(obj);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Looks up a unit by exact IP address; a result object is always returned, so existence
        /// must be read from isExists.
        /// </summary>
        public KanbanInfo Get(string ipAddr,out bool isExists)
        {
            var obj = new KanbanInfo();

            var sql = @"SELECT     KBID, IPAddr, KBName, UserID, ModifyTime, RecStatus
FROM         KanbanInfo
WHERE     (IPAddr = @ip)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@ip", DbType.String, ipAddr);

                using (var reader = db.ExecuteReader(cmd))
                {
                    // Only the first matching row is mapped; with duplicate IP addresses the
                    // chosen row is unspecified since no ORDER BY is given.
                    isExists = reader.Read();

                    if (isExists)
                    {

                        obj.KBID = ReaderHelper.GetValue<Guid>(reader, "KBID");
                        obj.IPAddr = ReaderHelper.GetValue<string>(reader, "IPAddr");
                        obj.KBName = ReaderHelper.GetValue<string>(reader, "KBName");
                        obj.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        obj.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
                        obj.RecStatus = ReaderHelper.GetValue<bool>(reader, "RecStatus");

                    }
                }
            }

            // When isExists is false this is an untouched new KanbanInfo with default property
            // values.
            return obj;
        }

        /// <summary>
        /// KBID must be set by the caller; RecStatus starts as 1 and ModifyTime as the server time
        /// regardless of the object's values.
        /// </summary>
        public bool Add(KanbanInfo obj)
        {
            var sql = @"INSERT INTO KanbanInfo
                      (KBID, IPAddr, KBName, UserID, ModifyTime, RecStatus)
VALUES     (@id,@ip,@name,@usr, GETDATE(), 1)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.KBID);
                db.AddInParameter(cmd, "@ip", DbType.String, obj.IPAddr);
                db.AddInParameter(cmd, "@name", DbType.String, obj.KBName);
                db.AddInParameter(cmd, "@usr", DbType.String, obj.UserID);

                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// Updates address, name and user for the row with this KBID while preserving RecStatus;
        /// false means no row had that KBID.
        /// </summary>
        public bool Update(KanbanInfo obj)
        {
            var sql = @"UPDATE    KanbanInfo
SET              IPAddr = @ip, KBName = @name, UserID = @usr, ModifyTime = GETDATE()
WHERE     (KBID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.KBID);
                db.AddInParameter(cmd, "@ip", DbType.String, obj.IPAddr);
                db.AddInParameter(cmd, "@name", DbType.String, obj.KBName);
                db.AddInParameter(cmd, "@usr", DbType.String, obj.UserID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }

        /// <summary>
        /// Sets only RecStatus plus the acting user and timestamp, leaving address and name as
        /// stored.
        /// </summary>
        public bool UpdateStatus(KanbanInfo obj)
        {
            var sql = @"UPDATE    KanbanInfo
SET              RecStatus = @status, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (KBID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.KBID);
                db.AddInParameter(cmd, "@UserID", DbType.String, obj.UserID);
                db.AddInParameter(cmd, "@status", DbType.Boolean, obj.RecStatus);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }




        /// <summary>
        /// Physically deletes the unit; issue records in IssueDocRec that reference this KBID no
        /// longer appear in that join-based query afterwards.
        /// </summary>
        public bool Delete(KanbanInfo obj)
        {
            var sql = @"DELETE FROM KanbanInfo WHERE (KBID = @id)";

            using (var cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@id", DbType.Guid, obj.KBID);
                return db.ExecuteNonQuery(cmd) > 0;
            }
        }
    }
}
