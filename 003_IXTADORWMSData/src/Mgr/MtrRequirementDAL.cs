/*
 * Data access for material requirement headers (BL.MtrRequirement) and their detail lines
 * (BL.MtrRequirementDetail). Get joins headers to BL.SalesFocus by SFID for bill number, name and
 * focus date. GetDetail joins detail lines to material, supplier and price data. Add, AddDetail,
 * Update and Audit all run on a caller-supplied SqlTransaction, so a header and its details can be
 * written atomically. Get and GetDetail filter through optional {n} slots filled in the SQL
 * template, and their parameters are bound under the same flags.
 */
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SqlClient;
using System.Data.Common; 
using Microsoft.Practices.EnterpriseLibrary.Data; 
using IXTADOR.WMS.Entity; 
using IXTADOR.WMS.Entity.Mgr; 
 
namespace IXTADOR.WMS.Data.Mgr 
{ 
    public class MtrRequirementDAL:BaseDAL 
    {
        /// <summary>
        /// Get assigns a new list to this field on each call and returns it. The field thus holds
        /// the result of the most recent Get on this instance.
        /// </summary>
        private IList<MtrRequirement> list;
        /// <summary>
        /// Returns headers whose ModifyTime lies in [from, to], newest first. Only headers with a
        /// matching SalesFocus row appear, because of the INNER JOIN.
        /// </summary>
        public IList<MtrRequirement> Get(DateTime from, DateTime to, string BillNo)
        {
            list = new List<MtrRequirement>();

            string cmdText = @"SELECT A.ReqID, A.SFID,A.UserID,A.ModifyTime,C.BillNo,C.SName,C.FocusDate,A.IsAudit,A.AuditTime,A.AuditUser
FROM         BL.MtrRequirement AS A  
INNER JOIN BL.SalesFocus AS C ON A.SFID=C.SFID 
WHERE   (A.ModifyTime BETWEEN @start AND @end) {0}
ORDER BY ModifyTime DESC"; 
            // The bill-number filter applies only to a non-empty value that does not contain 所有.
            // Null, empty, or a value such as one containing 所有 returns all bills in the date
            // range.
            var w1 = !string.IsNullOrEmpty(BillNo) && !BillNo.Contains("所有");
            cmdText = string.Format(cmdText, w1 ? " and   A.ReqBillNo=@BillNo" : string.Empty); 
 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            {
                db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
                db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
                if (w1)
                {
                    db.AddInParameter(dbCommand, "@BillNo", DbType.AnsiString, BillNo);
                }  
 
                using (IDataReader reader = db.ExecuteReader(dbCommand)) 
                { 
                    while (reader.Read()) 
                    { 
                        MtrRequirement item = new MtrRequirement(); 
 
                        item.ReqID = ReaderHelper.GetValue<Guid>(reader, "ReqID");
                        // ReqBillNo is filled from the joined SalesFocus BillNo column, which the
                        // SELECT returns as BillNo.
                        item.ReqBillNo = ReaderHelper.GetValue<string>(reader, "BillNo"); 
                        item.SFID = ReaderHelper.GetValue<Guid>(reader, "SFID");
                        item.UserID = ReaderHelper.GetValue<string>(reader, "UserID");
                        item.ModifyTime = ReaderHelper.GetValue<DateTime>(reader, "ModifyTime"); 
                        item.IsAudit = ReaderHelper.GetValue<bool>(reader, "IsAudit");
                        item.AuditUser = ReaderHelper.GetValue<string>(reader, "AuditUser");
                        item.AuditTime = ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
                        item.SName = ReaderHelper.GetValue<string>(reader, "SName");
                        item.FocusDate = ReaderHelper.GetValue<string>(reader, "FocusDate");
                        
                        list.Add(item); 
                    } 
                } 
            }

            return list;
        }

        /// <summary>
        /// Returns detail lines with material, supplier and price data, filtered by exact material
        /// code and/or requirement ID. An empty code and Guid.Empty together return every detail
        /// row.
        /// </summary>
        public IList<MtrRequirementDetail> GetDetail(string MtrCode, Guid ReqID)
        {
            List<MtrRequirementDetail> list = new List<MtrRequirementDetail>();

            string cmdText = @"SELECT DetailID, A.ReqID, A.MtrID, ReqQty,b.MtrCode,b.MtrName,b.Color,b.MtrSpec,
c.SName,c.Currency,c.PaymentCycle,d.Price
FROM         BL.MtrRequirementDetail AS A INNER JOIN 
MD.Material AS B ON A.MtrID = B.MtrID
inner join md.Supplier as c on b.SID=c.SID 
left join MD.MtrPrice AS D ON A.MtrID=D.MtrID
WHERE     (1 = 1)  {0}{1}";
            var w1 = !string.IsNullOrEmpty(MtrCode);
            // Guid.Empty stands for "no requirement filter". new Guid() equals Guid.Empty.
            var w2 = !ReqID.Equals(new Guid());
            cmdText = string.Format(cmdText,
                w1 ? " and  b.MtrCode=@MtrCode" : string.Empty,
                w2 ? " and A.ReqID=@ReqID" : string.Empty);

            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText))
            {
                if (w1)
                {
                    db.AddInParameter(dbCommand, "@MtrCode", DbType.AnsiString, MtrCode);
                }
                if (w2)
                {
                    db.AddInParameter(dbCommand, "@ReqID", DbType.Guid, ReqID);
                }

                using (IDataReader reader = db.ExecuteReader(dbCommand))
                {
                    while (reader.Read())
                    {
                        MtrRequirementDetail item = new MtrRequirementDetail();

                        item.DetailID = ReaderHelper.GetValue<Guid>(reader, "DetailID");
                        item.ReqID = ReaderHelper.GetValue<Guid>(reader, "ReqID");
                        item.MtrID = ReaderHelper.GetValue<Guid>(reader, "MtrID");
                        item.ReqQty = ReaderHelper.GetValue<decimal>(reader, "ReqQty"); 
                        item.MtrCode = ReaderHelper.GetValue<string>(reader, "MtrCode");
                        item.MtrName = ReaderHelper.GetValue<string>(reader, "MtrName");
                        item.MtrSpec = ReaderHelper.GetValue<string>(reader, "MtrSpec");
                        item.SName= ReaderHelper.GetValue<string>(reader, "SName");
                        item.Currency = ReaderHelper.GetValue<string>(reader, "Currency");
                        item.PaymentCycle = ReaderHelper.GetValue<int>(reader, "PaymentCycle");
                        item.Price = ReaderHelper.GetValue<decimal>(reader, "Price");
                        item.Color = ReaderHelper.GetValue<string>(reader, "Color"); 
                        list.Add(item);
                    }
                }
            }

            return list;
        } 
 
        /// <summary>
        /// Inserts one header under the caller's transaction. ModifyTime comes from the server
        /// clock, and the caller must supply ReqID.
        /// </summary>
        public static bool Add(SqlTransaction trans, MtrRequirement obj) 
        { 
            const string cmdText =
@"INSERT INTO  BL.MtrRequirement
                      (ReqID, BillNo,SFID,UserID, ModifyTime)
VALUES     (@ReqID,@BillNo,@SFID,@UserID,GETDATE())"; 
 
            using (SqlCommand cmd = trans.Connection.CreateCommand()) 
            { 
                cmd.CommandText = cmdText; 
                cmd.Transaction = trans; 
                cmd.Parameters.AddWithValue("@ReqID", obj.ReqID);
                cmd.Parameters.AddWithValue("@SFID", obj.SFID);
                cmd.Parameters.AddWithValue("@BillNo", obj.ReqBillNo); 
                cmd.Parameters.AddWithValue("@UserID", obj.UserID);
                return cmd.ExecuteNonQuery()>0; 
            } 
        }
 
        /// <summary>
        /// Inserts each detail line with one reused command under the caller's transaction. It
        /// returns true only when the affected-row total equals the list count. For example, 3
        /// lines each inserting 1 row give 3 == 3. An empty list runs nothing and returns true.
        /// </summary>
        public static bool AddDetail(SqlTransaction trans, IList<MtrRequirementDetail>list) 
        { 
            const string cmdText =
@"INSERT INTO  BL.MtrRequirementDetail
                      (DetailID,ReqID, MtrID, ReqQty)
VALUES     (@DetailID,@ReqID,@MtrID,@ReqQty)"; 
 
 
            using (SqlCommand cmd = trans.Connection.CreateCommand()) 
            { 
                cmd.CommandText = cmdText; 
                cmd.Transaction = trans;
                int result = 0;
                foreach (MtrRequirementDetail item in list)
                { 
                    // Parameters must be cleared each iteration. Otherwise AddWithValue would add
                    // a second @DetailID and the other parameters again on the reused command.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@DetailID", item.DetailID);
                    cmd.Parameters.AddWithValue("@ReqID", item.ReqID);
                    cmd.Parameters.AddWithValue("@MtrID", item.MtrID);
                    cmd.Parameters.AddWithValue("@ReqQty", item.ReqQty); 
 
                    result += cmd.ExecuteNonQuery(); 
                }
                return result == list.Count;
            } 
        }
        /// <summary>
        /// Changes the material and quantity of one detail line, identified by DetailID, inside the
        /// caller's transaction.
        /// </summary>
        public bool Update(SqlTransaction trans, MtrRequirementDetail obj)
        {
            const string cmdText =
@"UPDATE    BL.MtrRequirementDetail
 SET            MtrID = @MtrID, ReqQty = @ReqQty
 WHERE     (DetailID = @DetailID)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@DetailID", obj.DetailID);
                cmd.Parameters.AddWithValue("@MtrID", obj.MtrID);
                cmd.Parameters.AddWithValue("@ReqQty", obj.ReqQty); 

                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// Writes the audit flag, time and user from obj onto the header. Unlike the customer
        /// audit, the time comes from the caller, not the server clock.
        /// </summary>
        public bool Audit(SqlTransaction trans, MtrRequirement obj)
        {
            const string cmdText =
@"UPDATE    BL.MtrRequirement
 SET    IsAudit=@IsAudit,AuditTime=@AuditTime,AuditUser=@AuditUser
 WHERE     (ReqID = @ReqID)";

            using (SqlCommand cmd = trans.Connection.CreateCommand())
            {
                cmd.CommandText = cmdText;
                cmd.Transaction = trans;
                cmd.Parameters.AddWithValue("@ReqID", obj.ReqID);
                cmd.Parameters.AddWithValue("@IsAudit", obj.IsAudit); 
                cmd.Parameters.AddWithValue("@AuditTime", obj.AuditTime);
                cmd.Parameters.AddWithValue("@AuditUser", obj.AuditUser);

                return cmd.ExecuteNonQuery() > 0;
            }
        }
 
        /// <summary>
        /// Deletes only the header row by ReqID, outside any transaction. Detail rows are not
        /// touched by this statement.
        /// </summary>
        public bool Delete(MtrRequirement obj) 
        { 
            const string cmdText = @"DELETE FROM BL.MtrRequirement WHERE (ReqID = @ID)"; 
            using (DbCommand dbCommand = db.GetSqlStringCommand(cmdText)) 
            { 
                db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.ReqID); 
                return db.ExecuteNonQuery(dbCommand) > 0; 
            } 
        } 
    } 
}
