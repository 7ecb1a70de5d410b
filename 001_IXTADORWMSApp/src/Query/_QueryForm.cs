/*
 * Shared helpers for the query forms: grid setup, column building, loading data into a
 * BindingSource, Excel export and one transaction per user action. A form calls InitGrid first,
 * which points the grid at the BindingSource, then BuildCols or BuildSelectCol, then Bind on each
 * query. Export reads back the list that Bind placed in the source, together with the grid's text
 * columns. Errors from loading and from transactions are shown to the user here and are not
 * rethrown, so callers see only an early return or a false result.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;

namespace IXTADOR.WMS.App.Query
{
    /// <summary>
    /// 查询窗体共用：表格初始化、建列、绑定、导出、事务
    /// </summary>
    internal static class _QueryForm
    {
        /// <summary>
        /// 使用程序配置字号，只显示 BuildCols 建的列，行头显示 1 起的行号；
        /// 数据源先设为行类型 T，列按属性名取值（Mono 的表格只在设置数据源时把列与属性对应）
        /// </summary>
        public static void InitGrid<T>(DataGridView dgv, BindingSource bs, string lngCode)
        {
            // Body and header cells share the configured size, with headers in bold; the font
            // family stays the grid's own.
            dgv.DefaultCellStyle.Font = new Font(dgv.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid);
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font.Name, (float)Program.Settings.UIConfig.FontSizeForGrid, FontStyle.Bold);
            // Only zh-CN and vi get a corner header text; any other culture leaves that cell
            // unchanged.
            if (lngCode == "zh-CN")
            {
                dgv.TopLeftHeaderCell.Value = "序号";
            }
            else if (lngCode == "vi")
            {
                dgv.TopLeftHeaderCell.Value = "số sê-ri";
            }
            dgv.RowStateChanged += (s, e) =>
            {
                // Rows with a negative index are skipped; the others are renumbered on every state
                // change, so row index 4 shows "5".
                if (e.Row.Index >= 0)
                {
                    e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
                }
            };
            dgv.AutoGenerateColumns = false;
            bs.DataSource = typeof(T);
            dgv.DataSource = bs;
        }

        /// <summary>
        /// 按 属性名、默认表头 成对建只读文本列，表头取自语言包
        /// </summary>
        public static void BuildCols(DataGridView dgv, string catCode, string lngCode, params string[] cols)
        {
            // The array is walked in pairs, and an odd trailing entry is ignored; five strings
            // give two columns (i = 0 and i = 2).
            for (int i = 0; i + 1 < cols.Length; i += 2)
            {
                string str = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, cols[i], cols[i + 1]);
                // Columns are read-only text columns named after their property; Export later
                // collects exactly these text columns.
                _DataGridView.BuildCol<DataGridViewTextBoxColumn>(dgv, cols[i], str, true, true);
            }
        }

        /// <summary>
        /// 勾选列；勾选立即提交。Mono 的表格不发 CurrentCellDirtyStateChanged，勾选到离开单元格才提交，
        /// 所以读勾选的工具栏按钮先 dgvMain.EndEdit()，读到的才是所见的勾选
        /// </summary>
        public static void BuildSelectCol(DataGridView dgv, string catCode, string lngCode)
        {
            string str = Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "IsSelected", "选择");
            // Unlike the text columns, the check column is editable.
            _DataGridView.BuildCol<DataGridViewCheckBoxColumn>(dgv, "IsSelected", str, false, true);
            dgv.CurrentCellDirtyStateChanged += (s, e) => dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// 读取失败时提示，表格保留原来的行；
        /// 换列表前回到第一行：Mono 的表格会沿用旧的行位置，新列表行数更少时出错
        /// </summary>
        public static void Bind<T>(BindingSource bs, Func<IList<T>> get, string errTxt)
        {
            IList<T> list;
            try
            {
                list = get();
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, errTxt);
                return;
            }
            bs.Position = 0;
            // The list is copied into a sortable BindingCollection, so sorting by header reorders
            // the copy and not the list from get; a null list shows an empty grid.
            bs.DataSource = new BindingCollection<T>(list);
        }

        /// <summary>
        /// 导出当前列表，列与表头同表格的文本列
        /// </summary>
        public static void Export<T>(BindingSource bs, DataGridView dgv, string catCode, string lngCode, string title)
        {
            // When the source's list is not an IList<T> of this T, the cast gives null and the
            // method returns without any message.
            IList<T> list = bs.List as IList<T>;
            if (list == null)
            {
                return;
            }
            // An empty list shows a warning instead of opening the save dialog.
            if (list.Count == 0)
            {
                _MsgBox.ShowWarning(Program.GetDisplayTxtFromAppMultiLangList(catCode, lngCode, "NoDataToExport", "无任何记录可导出!"));
                return;
            }
            string filepath;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Microsoft Excel 2007(*.xlsx)|*.xlsx";
                // Cancelling the dialog ends the export and writes no file.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                filepath = saveFileDialog.FileName;
            }
            IDictionary<string, string> dictionary = new Dictionary<string, string>();
            // The check column from BuildSelectCol is left out, and the header text becomes the
            // Excel column name. Text columns must have distinct property names, because Add
            // throws on a repeated key.
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col is DataGridViewTextBoxColumn)
                {
                    dictionary.Add(col.DataPropertyName, col.HeaderText);
                }
            }
            // The title names the worksheet; false means no title row is written above the
            // headers.
            ExcelHelper.Export(filepath, _Collection.ListToDataTable<T>(list, dictionary), title, false);
        }

        /// <summary>
        /// 一次用户操作一个事务：action 返回 true 时提交；返回 false 时回滚并提示 failTxt；
        /// 出错时回滚并提示 errTxt
        /// </summary>
        public static bool RunTrans(Func<SqlTransaction, bool> action, string failTxt, string errTxt)
        {
            // The outer catch handles every exception, including those raised while opening the
            // transaction or during Commit, and returns false. The inner catch only rolls back and
            // rethrows, so the message is shown once.
            try
            {
                using (Trans tran = new Trans())
                {
                    try
                    {
                        // action receives the SqlTransaction so that all of its commands run in
                        // this one transaction.
                        if (!action(tran.DbTrans))
                        {
                            tran.RollBack();
                            _MsgBox.ShowWarning(failTxt);
                            return false;
                        }
                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        // The rollback runs before the rethrow, while the transaction object is
                        // still inside its using block.
                        tran.RollBack();
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowDBErrorDetailTips(ex, errTxt);
                return false;
            }
        }
    }
}
