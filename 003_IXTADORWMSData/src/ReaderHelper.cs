/*
 * Reads a value from a data reader, DataRow or Hashtable, by column name, index or key, and
 * converts DBNull to default(T) or to a value the caller supplies.
 */
using System;
using System.Data;

namespace IXTADOR.WMS.Data
{
    public static class ReaderHelper
    {
        /// <summary>
        /// Only this overload is an extension method, so reader.GetValue&lt;T&gt;("col") works only
        /// with a column name and no fallback value.
        /// </summary>
        public static T GetValue<T>(this IDataReader reader, string field)
        {
            object obj = reader[field];
            // (T)obj unboxes the value, so T must match the stored type exactly; for example,
            // reading a decimal column as int throws InvalidCastException.
            return obj is DBNull ? default(T) : (T)obj;
        }

        public static T GetValue<T>(IDataReader reader, int columnIdx)
        {
            object obj = reader[columnIdx];
            return obj is DBNull ? default(T) : (T)obj;
        }

        public static T GetValue<T>(IDataReader reader, string field,T defaultValue)
        {
            object obj = reader[field];
            // defaultValue replaces only DBNull; a non-null value of a different type still fails
            // the cast.
            return obj is DBNull ? defaultValue : (T)obj;
        }

        public static T GetValue<T>(IDataReader reader, int columnIdx, T defaultValue)
        {
            object obj = reader[columnIdx];
            return obj is DBNull ? defaultValue : (T)obj;
        }

        public static T GetValue<T>(System.Data.DataRow row, string field)
        {
            object obj = row[field];
            return obj is DBNull ? default(T) : (T)obj;
        }

        public static T GetValue<T>(System.Data.DataRow row, string field, T defaultValue)
        {
            object obj = row[field];
            return obj is DBNull ? defaultValue : (T)obj;
        }

        public static T GetValue<T>(System.Data.DataRow row, int columnIndex)
        {
            object obj = row[columnIndex];
            return obj is DBNull ? default(T) : (T)obj;
        }

        public static T GetValue<T>(System.Data.DataRow row, int columnIndex, T defaultValue)
        {
            object obj = row[columnIndex];
            return obj is DBNull ? defaultValue : (T)obj;
        }

        public static T GetValue<T>(System.Collections.Hashtable row, string field)
        {
            object obj = row[field];
            // A missing Hashtable key yields null, which is not DBNull. Casting null gives null
            // for reference types but throws NullReferenceException for value types, and the
            // fallback overload below does not catch that case.
            return obj is DBNull ? default(T) : (T)obj;
        }

        public static T GetValue<T>(System.Collections.Hashtable row, string field, T defaultValue)
        {
            object obj = row[field];
            return obj is DBNull ? defaultValue : (T)obj;
        }
    }
}
