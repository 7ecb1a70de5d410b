/*
 * Writes a DataTable to a new .xlsx file with NPOI: one sheet, an optional title row, a header row
 * from the column names, then one row per data row. Each value is typed by its runtime type, so
 * numbers stay numeric in Excel while dates are written as text.
 */
using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// Excel 导出（.xlsx）
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// 导出 DataTable 到 Excel 2007 文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="table">数据</param>
        /// <param name="title">标题，用作工作表名称</param>
        /// <param name="showTitle">是否在表头上方写入标题行</param>
        public static void Export(string filePath, DataTable table, string title, bool showTitle)
        {
            IWorkbook workbook = new XSSFWorkbook();
            // A null or empty title falls back to "Sheet1"; any other title is passed unchanged to
            // CreateSheet.
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(title) ? "Sheet1" : title);
            int rowIndex = 0;
            if (showTitle)
            {
                // When written, the title row pushes the header row down to index 1.
                sheet.CreateRow(rowIndex++).CreateCell(0).SetCellValue(title);
            }
            IRow header = sheet.CreateRow(rowIndex++);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(table.Columns[i].ColumnName);
            }
            foreach (DataRow dr in table.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    object value = dr[i];
                    ICell cell = row.CreateCell(i);
                    // Null and DBNull leave the cell created but empty.
                    if (value == null || value == DBNull.Value)
                    {
                        continue;
                    }
                    // These numeric types become doubles, so a decimal 12.50 is stored as 12.5;
                    // other types, such as short, fall through to the text branch.
                    if (value is decimal || value is int || value is double || value is float || value is long)
                    {
                        cell.SetCellValue(Convert.ToDouble(value));
                    }
                    else if (value is DateTime)
                    {
                        // Dates become yyyy-MM-dd HH:mm:ss text, so Excel treats them as strings
                        // and not as date values.
                        cell.SetCellValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    else
                    {
                        cell.SetCellValue(value.ToString());
                    }
                }
            }
            // The whole workbook is built in memory first; FileMode.Create then replaces any
            // existing file at the path.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }
    }
}
