/*
 * Queries print records in BL.FSMaterial joined to MD.Material, queries product master rows from
 * PrdStdInfo, and bulk-inserts new print records. The three readers share one pattern: an optional
 * filter clause fills the {0} placeholder, its value is bound as a parameter only when the clause
 * is present, and each row is mapped into an entity and appended to a fresh list. BatchAdd takes a
 * different path. It opens its own SqlConnection and streams a DataTable built from the list
 * straight into BL.FSMaterial with SqlBulkCopy.
 */
using IXTADOR.WMS.Entity.Mgr;

namespace IXTADOR.WMS.Data.Mgr
{
  using System;
  using System.Data;

  public class FSMaterialPrintMgrDAL : BaseDAL { 
    /// <summary>
    /// Returns print records whose PrintTime lies in the inclusive range from..to, newest first,
    /// optionally narrowed to one product code. The INNER JOIN drops any print row whose MtrID has
    /// no MD.Material row.
    /// </summary>
    public System.Collections.Generic.IList<Entity.Mgr.FSMaterialPrint> Get(DateTime from, DateTime to, string prdCode) {
      System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.FSMaterialPrint> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.FSMaterialPrint>();

      string sql = @"SELECT    A.SNID,A.SN,A.MtrID,A.PrdCode,A.Qty,A.NewMtrCode,A.ColorCode,A.IncomDate,A.PrintTime,A.PrintUserID,D.MtrName,D.MtrCode,D.MtrSpec,D.Color
FROM        BL.FSMaterial AS A INNER JOIN  
MD.Material AS D ON A.MtrID=D.MtrID
WHERE     (A.PrintTime BETWEEN @start AND @end){0}
ORDER BY A.PrintTime DESC";

      bool bprdCode = !string.IsNullOrEmpty(prdCode);
      // Example: prdCode "P01" turns the WHERE into (A.PrintTime BETWEEN @start AND @end) AND
      // (PrdCode = @prdCode). A null or empty prdCode leaves only the date range.
      sql = string.Format(sql, bprdCode ? " AND (PrdCode = @prdCode)" : string.Empty);
      
      using(System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        // BETWEEN includes both ends, so a record printed exactly at the to value is returned. A
        // caller wanting a whole final day must pass a to value at the end of that day.
        this.db.AddInParameter(dbCommand, "@start", DbType.DateTime, from);
        this.db.AddInParameter(dbCommand, "@end", DbType.DateTime, to);
        if (bprdCode)
        {
            this.db.AddInParameter(dbCommand, "@prdCode", DbType.String, prdCode);
        }


        using(System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand)) {
          while (reader.Read()) {
                        IXTADOR.WMS.Entity.Mgr.FSMaterialPrint obj = new IXTADOR.WMS.Entity.Mgr.FSMaterialPrint();

                      obj.SN = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SN");
                      obj.NewMtrCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "NewMtrCode");
                      obj.MtrName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrName");
                      obj.MtrSpec = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrSpec");
                      // ColorCode is filled from the material's Color column (D.Color), not from
                      // the print row's own A.ColorCode, so here it reflects the colour recorded
                      // on the material.
                      obj.ColorCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "Color");
                      obj.PrdCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdCode");
                      obj.Qty = IXTADOR.WMS.Data.ReaderHelper.GetValue<decimal>(reader, "Qty");
                      obj.PrintUserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrintUserID");
                      obj.PrintTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                      obj.IncomDate = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "IncomDate");

                      list.Add(obj);
          }
        }
      }

      return list;
    }

    /// <summary>
    /// Works like Get but with no date range, so a null or empty prdCode returns every print record
    /// in the table. Here ColorCode comes from the print row's own ColorCode column.
    /// </summary>
    public System.Collections.Generic.IList<Entity.Mgr.FSMaterialPrint> GetDetail( string prdCode)
    {
        System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.FSMaterialPrint> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.FSMaterialPrint>();

        string sql = @"SELECT    A.SNID,A.SN,A.MtrID,A.PrdCode,A.Qty,A.NewMtrCode,A.ColorCode,A.IncomDate,A.PrintTime,A.PrintUserID,D.MtrName,D.MtrCode,D.MtrSpec
FROM        BL.FSMaterial AS A INNER JOIN  
MD.Material AS D ON A.MtrID=D.MtrID
WHERE     (1=1){0}
ORDER BY A.PrintTime DESC";

        bool bprdCode = !string.IsNullOrEmpty(prdCode);
        sql = string.Format(sql, bprdCode ? " AND (PrdCode = @prdCode)" : string.Empty);

        using (System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql))
        {
            if (bprdCode)
            {
                this.db.AddInParameter(dbCommand, "@prdCode", DbType.String, prdCode);
            }


            using (System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    IXTADOR.WMS.Entity.Mgr.FSMaterialPrint obj = new IXTADOR.WMS.Entity.Mgr.FSMaterialPrint();

                    obj.SN = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SN");
                    obj.NewMtrCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "NewMtrCode");
                    obj.ColorCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ColorCode");
                    obj.PrdCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdCode");
                    obj.Qty = IXTADOR.WMS.Data.ReaderHelper.GetValue<decimal>(reader, "Qty");
                    obj.PrintUserID = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrintUserID");
                    obj.PrintTime = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "PrintTime");
                    obj.IncomDate = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "IncomDate");
                    obj.MtrName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrName");
                    obj.MtrSpec = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MtrSpec");

                    obj.IncomDate = IXTADOR.WMS.Data.ReaderHelper.GetValue<DateTime>(reader, "IncomDate");

                    list.Add(obj);
                }
            }
        }

        return list;
    }
    /// <summary>
    /// Returns PrdStdInfo rows, newest ModifyTime first, optionally only those whose Color equals
    /// color. The query selects many columns, but only PrdCode, ModelName, SName, PrdName and Color
    /// are copied; every other property keeps its default value.
    /// </summary>
    public System.Collections.Generic.IList<Entity.Mgr.PrdStdInfo> GetP(string color) {
        System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.PrdStdInfo> list = new System.Collections.Generic.List<IXTADOR.WMS.Entity.Mgr.PrdStdInfo>();

        string sql = @"SELECT PrdCode,ModelName,PrdName,SName,Pallet,Profile,Gate,Color,ModelingPrice,
            Spec,BoxModel,Access,FormingMachineTons,PrdPriceWeight,RunnerQuoteWeight,
            FormingPriceCycle,RecyclingRatio,PackagingMaterialPrice, BoxStdQty, 
            LowStkQty, HighStkQty, StkExpiredDay, RecStatus,UserID,ModifyTime,
            IsAudit,AuditTime,AuditUserID
            FROM PrdStdInfo
WHERE     (1=1){0}
ORDER BY ModifyTime DESC";

      bool bcolor = !string.IsNullOrEmpty(color);
      sql = string.Format(sql, bcolor ? " and Color=@Color" : string.Empty);

      using(System.Data.Common.DbCommand dbCommand = this.db.GetSqlStringCommand(sql)) {
        if (bcolor)
            this.db.AddInParameter(dbCommand, "@Color", DbType.AnsiString, color);

        using(System.Data.IDataReader reader = this.db.ExecuteReader(dbCommand)) {
          while (reader.Read()) {
                        IXTADOR.WMS.Entity.Mgr.PrdStdInfo obj = new IXTADOR.WMS.Entity.Mgr.PrdStdInfo();

                      obj.PrdCode = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdCode");
                      obj.ModelName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ModelName");
                      obj.SName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "SName");
                      obj.PrdName = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "PrdName");
                      obj.Color = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "Color");

                      list.Add(obj);
          }
        }
      }

      return list;
    }
        /// <summary>
        /// 调用SqlBulkCopy批量插入大批量数据
        /// </summary>
        public void BatchAdd(System.Collections.Generic.IList<Entity.Mgr.FSMaterialPrint> list)
        {
            // The connection is created here directly because SqlBulkCopy works on a
            // SqlConnection. The using block disposes it when the copy ends or throws.
            using (System.Data.SqlClient.SqlConnection conn = db.CreateConnection() as System.Data.SqlClient.SqlConnection)
            {
                // Only a closed connection is opened, so the copy starts on an open connection
                // either way.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                
                using (System.Data.SqlClient.SqlBulkCopy sbCopy = new System.Data.SqlClient.SqlBulkCopy(conn))
                {
                    // Each mapping pairs a source column of the DataTable with a destination
                    // column of BL.FSMaterial. Once mappings are given, only these ten columns are
                    // copied, so any other destination column is left to its database default or
                    // null. A mapped source name missing from the table makes WriteToServer fail.
                    sbCopy.ColumnMappings.Add("SNID", "SNID");
                    sbCopy.ColumnMappings.Add("SN", "SN");
                    sbCopy.ColumnMappings.Add("MtrID", "MtrID");
                    sbCopy.ColumnMappings.Add("NewMtrCode", "NewMtrCode");
                    sbCopy.ColumnMappings.Add("PrdCode", "PrdCode");
                    sbCopy.ColumnMappings.Add("ColorCode", "ColorCode");
                    sbCopy.ColumnMappings.Add("Qty", "Qty");
                    sbCopy.ColumnMappings.Add("IncomDate", "IncomDate");
                    sbCopy.ColumnMappings.Add("PrintTime", "PrintTime");
                    sbCopy.ColumnMappings.Add("PrintUserID", "PrintUserID");

                    sbCopy.DestinationTableName = "BL.FSMaterial";
                    // The column names of the DataTable built here must include each source name
                    // mapped above for the copy to succeed.
                    DataTable dt = IXTADOR.WMS.Common._Collection.ListToDataTable(list);
                    try
                    {
                        // Any error from the server reaches the caller unchanged. The method
                        // returns nothing, so a normal return is the only sign of success.
                        sbCopy.WriteToServer(dt);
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
