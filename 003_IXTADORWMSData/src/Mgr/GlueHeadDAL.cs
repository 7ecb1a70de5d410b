/*
 * Reads and maintains rows of BL.GlueHeadActualAmount, each holding a weight recorded against a
 * model number and an order number. Get filters by a ModifyTime range and an optional order
 * number, and Getm by an optional model number; both map each row into a GlueHeadActualAmount and
 * return a new list. Add, Update and Delete each run one parameterised statement keyed by RecID
 * and report success as at least one affected row. Add and Update set ModifyTime from the server's
 * GETDATE().
 */
namespace IXTADOR.WMS.Data.Mgr
{
  using System;
  using System.Data;

  public class GlueHeadDAL : BaseDAL {
    /// <summary>
    /// Returns rows whose ModifyTime lies in the inclusive range from..to. This query has no ORDER
    /// BY, so the list comes back in whatever order the database returns.
    /// </summary>
    public System.Collections.Generic.IList<Entity.GlueHeadActualAmount> Get(DateTime from, DateTime to, string orderNO) {
        System.Collections.Generic.List<IXTADOR.WMS.Entity.GlueHeadActualAmount> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.GlueHeadActualAmount>();

      string sql = @"SELECT    RecID,ModelNo,OrderNo,Weight,UserID,ModifyTime
FROM        BL.GlueHeadActualAmount 
WHERE     (ModifyTime BETWEEN @start AND @end){0}";

      bool borderno = !string.IsNullOrEmpty(orderNO);
      // Example: orderNO "A100" adds AND (OrderNo = @orderNO) after the range. A null or empty
      // orderNO keeps only the date range.
      sql = string.Format(sql, borderno ? " AND (OrderNo = @orderNO)" : string.Empty);
      
      using(System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        this.db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
        this.db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
        if (borderno)
        {
            this.db.AddInParameter(dbCommand, "@orderNO", DbType.String, orderNO);
        }


        using(System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand)) {
          while (reader.Read()) {
                       IXTADOR.WMS.Entity.GlueHeadActualAmount obj = new IXTADOR.WMS.Entity.GlueHeadActualAmount();

                      obj.ModelNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ModelNo");
                      obj.RecID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "RecID");
                      obj.OrderNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "OrderNo");
                      obj.Weight = IXTADOR.WMS.Data.ReaderHelper.GetValue<decimal>(reader, "Weight");
                      obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");
                      obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");

                      list.Add(obj);
          }
        }
      }

      return list;
    }

    /// <summary>
    /// A null or empty modelNo returns every row in the table, newest ModifyTime first.
    /// </summary>
    public System.Collections.Generic.IList<Entity.GlueHeadActualAmount> Getm(string modelNo)
    {
        System.Collections.Generic.List<IXTADOR.WMS.Entity.GlueHeadActualAmount> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.GlueHeadActualAmount>();

        string sql = @"SELECT    RecID,ModelNo,OrderNo,Weight,UserID,ModifyTime
FROM        BL.GlueHeadActualAmount 
WHERE     (1=1){0}
ORDER BY ModifyTime DESC";

        bool bmodelNo = !string.IsNullOrEmpty(modelNo);
        sql = string.Format(sql, bmodelNo ? " AND (ModelNo = @ModelNo)" : string.Empty);

        using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
        {
            if (bmodelNo) { this.db.AddInParameter(dbCommand, "@ModelNo", DbType.AnsiString, modelNo); }


            using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    IXTADOR.WMS.Entity.GlueHeadActualAmount obj = new IXTADOR.WMS.Entity.GlueHeadActualAmount();

                    // RecID is read here, so returned objects carry their stored RecID and
                    // can be passed straight to Update or Delete to target the stored row.
                    obj.ModelNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ModelNo");
                    obj.RecID = IXTADOR.WMS.Data.ReaderHelper.GetValue<Guid>(reader, "RecID");
                    obj.OrderNo = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "OrderNo");
                    obj.Weight = IXTADOR.WMS.Data.ReaderHelper.GetValue<decimal>(reader, "Weight");
                    obj.UserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "UserID");
                    obj.ModifyTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "ModifyTime");

                    list.Add(obj);
                }
            }
        }

        return list;
    }
    /// <summary>
    /// RecID comes from the caller, so each new record needs its own Guid. ModelNo, OrderNo, Weight
    /// and UserID are written as given, and ModifyTime is taken from the server clock.
    /// </summary>
    public bool Add(IXTADOR.WMS.Entity.GlueHeadActualAmount obj) {
      string sql = @"INSERT INTO BL.GlueHeadActualAmount
                      ( RecID,ModelNo, OrderNo,Weight,UserID, ModifyTime)
VALUES     (@RecID,@ModelNo, @OrderNo, @Weight,@UserID, GETDATE())";

      using(System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
          this.db.AddInParameter(dbCommand, "@RecID", DbType.Guid, obj.RecID);
          this.db.AddInParameter(dbCommand, "@ModelNo", DbType.AnsiString, obj.ModelNo);
          this.db.AddInParameter(dbCommand, "@OrderNo", DbType.AnsiString, obj.OrderNo);
          this.db.AddInParameter(dbCommand, "@Weight", DbType.AnsiString, obj.Weight);
          this.db.AddInParameter(dbCommand, "@UserID", DbType.AnsiString, obj.UserID);

        return this.db.ExecuteNonQuery(dbCommand) > 0;
      }
    }

    /// <summary>
    /// Finds the row by obj.RecID and overwrites ModelNo, OrderNo, Weight and UserID, refreshing
    /// ModifyTime. RecID also appears in SET, but it is set to the same value it is matched on, so
    /// the key does not change. Returns false when no row has that RecID.
    /// </summary>
    public bool Update(IXTADOR.WMS.Entity.GlueHeadActualAmount obj)
    {
        string sql = @"UPDATE    BL.GlueHeadActualAmount
SET              RecID=@RecID,ModelNo = @ModelNo, OrderNo = @OrderNo, Weight = @Weight, UserID = @UserID, ModifyTime = GETDATE()
WHERE     (RecID = @RecID)";

        using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
        {
            this.db.AddInParameter(dbCommand, "@RecID", DbType.Guid, obj.RecID);
            this.db.AddInParameter(dbCommand, "@ModelNo", DbType.AnsiString, obj.ModelNo);
            this.db.AddInParameter(dbCommand, "@OrderNo", DbType.AnsiString, obj.OrderNo);
            this.db.AddInParameter(dbCommand, "@Weight", DbType.AnsiString, obj.Weight);
            this.db.AddInParameter(dbCommand, "@UserID", DbType.AnsiString, obj.UserID);

            return this.db.ExecuteNonQuery(dbCommand) > 0;
        }
    }
    /// <summary>
    /// Only obj.RecID is read and every other property of obj is ignored. The result is false when
    /// no row has that id.
    /// </summary>
    public bool Delete(IXTADOR.WMS.Entity.GlueHeadActualAmount obj) {
      string sql = @"DELETE FROM BL.GlueHeadActualAmount WHERE (RecID = @ID)";

      using(System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        this.db.AddInParameter(dbCommand, "@ID", DbType.Guid, obj.RecID);

        return this.db.ExecuteNonQuery(dbCommand) > 0;
      }
    }
  }
}
