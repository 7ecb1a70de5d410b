/*
 * Reads, inserts, audits and deletes rows of the MD.Color table through the inherited db object.
 * Each method builds one SQL text command, binds its values as parameters and disposes the command
 * when it is done. Get and GetA share one pattern: an optional exact-name filter is spliced into a
 * {0} placeholder, and reader rows are mapped field by field into Colors objects, newest
 * ModifyTime first. Add leaves the audit columns unwritten. UpdateIsAudit later fills IsAudit,
 * AuditUserID and AuditTime for the row matched by CID.
 */
namespace IXTADOR.WMS.Data.Mgr
{
  using System;
  using System.Data;

  public class ColorsDAL : BaseDAL {
    /// <summary>
    /// Returns colours whether audited or not. A null or empty ColorName means no name filter, and
    /// an empty list comes back when no row matches.
    /// </summary>
    public System.Collections.Generic.IList<Entity.Mgr.Colors> Get(string ColorName) {
      System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.Colors> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.Colors>();

        string sql = @"SELECT CID, ColorName, UserID, ModifyTime, IsAudit, AuditUserID, AuditTime
FROM         MD.Color
WHERE     (1 = 1){0}
ORDER BY ModifyTime DESC";

      bool bColorName = !string.IsNullOrEmpty(ColorName);

      // Only the fixed clause text is spliced in, while the name itself travels as @ColorName. For
      // "Red" the WHERE becomes (1 = 1) AND (ColorName = @ColorName). For "" it stays (1 = 1),
      // which is why the always-true term is there.
      sql = string.Format(sql, bColorName ? " AND (ColorName = @ColorName)" : string.Empty);

      using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        // The parameter is added only when the clause was spliced in, so the command's parameters
        // match the placeholders in its text in both cases.
        if (bColorName) { this.db.AddInParameter(dbCommand, "@ColorName", DbType.AnsiString, ColorName); }

        using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand)) {
          while (reader.Read()) {
            IXTADOR.WMS.Entity.Mgr.Colors obj = new IXTADOR.WMS.Entity.Mgr.Colors();

            obj.CID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "CID");
            obj.ColorName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ColorName");
            obj.IsAudit = IXTADOR.WMS.Data.ReaderHelper.GetValue<bool>(reader, "IsAudit");
            obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");
            obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
            obj.AuditUserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "AuditUserID");
            obj.IsAudit = IXTADOR.WMS.Data.ReaderHelper.GetValue<bool>(reader, "IsAudit");
            obj.AuditTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "AuditTime");

            list.Add(obj);
          }
        }
      }

      return list;
    }
    /// <summary>
    /// Works like Get, except the base condition IsAudit=1 keeps only audited colours. A name that
    /// matches only unaudited rows yields an empty list.
    /// </summary>
    public System.Collections.Generic.IList<Entity.Mgr.Colors> GetA(string ColorName)
    {
      System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.Colors> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.Colors>();

      string sql = @"SELECT CID, ColorName, UserID, ModifyTime, IsAudit, AuditUserID, AuditTime
FROM         MD.Color
WHERE     (IsAudit=1){0}
ORDER BY ModifyTime DESC";

      bool bColorName = !string.IsNullOrEmpty(ColorName);

      sql = string.Format(sql, bColorName ? " AND (ColorName = @ColorName)" : string.Empty);

      using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
      {
        if (bColorName) { this.db.AddInParameter(dbCommand, "@ColorName", DbType.AnsiString, ColorName); }



        using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
        {
          while (reader.Read())
          {
            IXTADOR.WMS.Entity.Mgr.Colors obj = new IXTADOR.WMS.Entity.Mgr.Colors();

            obj.CID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "CID");
            obj.ColorName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ColorName");
            obj.IsAudit = IXTADOR.WMS.Data.ReaderHelper.GetValue<bool>(reader, "IsAudit");
            obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");
            obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");
            obj.AuditUserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "AuditUserID");
            obj.IsAudit = IXTADOR.WMS.Data.ReaderHelper.GetValue<bool>(reader, "IsAudit");
            obj.AuditTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "AuditTime");
            
            list.Add(obj);
          }
        }
      }

      return list;
    }
    /// <summary>
    /// Sets the audit flag and auditor on the row whose CID equals obj.CID. AuditTime is stamped
    /// with the database server's GETDATE() rather than a client clock. Returns true when at least
    /// one row changed, and false when no row has that CID.
    /// </summary>
    public bool UpdateIsAudit(IXTADOR.WMS.Entity.Mgr.Colors obj) {
      string sql = @"UPDATE MD.Color
SET IsAudit=@IsAudit,AuditTime=GETDATE(),AuditUserID=@AuditUserID
WHERE (CID=@CID)";

      using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
    

        this.db.AddInParameter(dbCommand, "@CID", DbType.Guid, obj.CID);
        this.db.AddInParameter(dbCommand, "@IsAudit", DbType.Boolean, obj.IsAudit);
        this.db.AddInParameter(dbCommand, "@AuditUserID", DbType.AnsiString, obj.AuditUserID);
     

        try {
          return this.db.ExecuteNonQuery(dbCommand) > 0;
        }
        catch { throw; }
      }
    }
    /// <summary>
    /// Inserts a row with the caller-supplied CID, so the caller must give each colour its own
    /// Guid. ModifyTime comes from the server, and the audit columns are not written here.
    /// </summary>
    public bool Add(IXTADOR.WMS.Entity.Mgr.Colors obj) {
      string sql = @"INSERT INTO MD.Color
                      ( CID,ColorName,UserID, ModifyTime)
VALUES     (@CID,@ColorName,@UserID, GETDATE())";

      using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        this.db.AddInParameter(dbCommand, "@CID", DbType.Guid, obj.CID);
        this.db.AddInParameter(dbCommand, "@ColorName", DbType.AnsiString, obj.ColorName);
        this.db.AddInParameter(dbCommand, "@UserID", DbType.AnsiString, obj.UserID);
 
        return this.db.ExecuteNonQuery(dbCommand) > 0;
      }
    }
    /// <summary>
    /// Only obj.CID is used to pick the row. The result is false when nothing with that CID exists.
    /// </summary>
    public bool Delete(IXTADOR.WMS.Entity.Mgr.Colors obj) {
      string sql = @"DELETE FROM MD.Color WHERE (CID = @ID)";

      using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        this.db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.CID);

        return this.db.ExecuteNonQuery(dbCommand) > 0;
      }
    }
  }
}
