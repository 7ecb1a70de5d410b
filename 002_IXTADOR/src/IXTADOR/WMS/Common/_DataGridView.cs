using System.Windows.Forms;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 表格列
    /// </summary>
    public static class _DataGridView
    {
        /// <summary>
        /// 创建并添加列
        /// </summary>
        public static T BuildCol<T>(DataGridView dgv, string dataPropertyName, string headerText, bool readOnly = false, bool visible = true) where T : DataGridViewColumn, new()
        {
            T col = new T();
            col.Name = dataPropertyName;
            col.DataPropertyName = dataPropertyName;
            col.HeaderText = headerText;
            col.ReadOnly = readOnly;
            col.Visible = visible;
            dgv.Columns.Add(col);
            // Mono binds columns only to a source that already holds a list: rebind when the BindingSource gets one
            BindingSource bs = dgv.DataSource as BindingSource;
            if (bs != null && dgv.Columns.Count == 1)
            {
                bs.DataSourceChanged += (s, e) =>
                {
                    if (dgv.DataSource == bs && !col.IsDataBound)
                    {
                        dgv.DataSource = null;
                        dgv.DataSource = bs;
                    }
                };
            }
            return col;
        }
    }
}
