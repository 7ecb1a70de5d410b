/*
 * Converts lists of objects into DataTables by reflection. One overload makes a column for every
 * public instance property; the other takes only selected properties and names the columns after
 * display headers. The second overload supplies the data for the Excel export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 集合转换
    /// </summary>
    public static class _Collection
    {
        /// <summary>
        /// 列表转 DataTable，每个公共属性一列（列名为属性名）
        /// </summary>
        public static DataTable ListToDataTable<T>(this IList<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var p in props)
            {
                // Nullable property types are unwrapped, so int? becomes an int column; null
                // values are stored as DBNull.
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (var item in list)
            {
                DataRow row = dt.NewRow();
                foreach (var p in props)
                {
                    row[p.Name] = p.GetValue(item, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// 列表转 DataTable，只取指定属性，按字典顺序，列名为字典的值（表头文字）
        /// </summary>
        public static DataTable ListToDataTable<T>(IList<T> list, IDictionary<string, string> columns)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            List<PropertyInfo> props = new List<PropertyInfo>();
            foreach (var c in columns)
            {
                // Each key must name a public property of T; an unknown name leaves p null, and
                // the next line then throws.
                PropertyInfo p = typeof(T).GetProperty(c.Key);
                props.Add(p);
                // Columns are named by header text, so two equal headers make Add throw; values
                // are then filled by position in props order.
                dt.Columns.Add(c.Value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            }
            foreach (var item in list)
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < props.Count; i++)
                {
                    row[i] = props[i].GetValue(item, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
