/*
 * Reads a column value by name or index from an IDataReader, DataRow or Hashtable and returns it
 * as T, with DBNull mapped to default(T) or to a supplied default. Every overload does a plain
 * unboxing cast, so T must match the stored runtime type. An int column read as long throws
 * InvalidCastException, while int? works for an int column.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;


namespace IXTADOR.WMS.SPC.Data
{
    public static class ReaderHelper
    {
        /// <summary>
        /// An unknown column name or index makes the reader indexer throw rather than return
        /// DBNull.
        /// </summary>
        public static T GetValue<T>(IDataReader reader, string field)
        {
            object value = reader[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return default(T);
            }
        }

        public static T GetValue<T>(IDataReader reader, int columnIdx)
        {
            object value = reader[columnIdx];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// The defaultValue overloads return defaultValue only for DBNull; a value that is present
        /// is never replaced.
        /// </summary>
        public static T GetValue<T>(IDataReader reader, string field, T defaultValue)
        {
            object value = reader[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return defaultValue;
            }
        }

        public static T GetValue<T>(IDataReader reader, int columnIdx, T defaultValue)
        {
            object value = reader[columnIdx];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The DataRow indexer throws for an unknown column name, as the reader indexer does.
        /// </summary>
        public static T GetValue<T>(DataRow row, string field)
        {
            object value = row[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return default(T);
            }
        }

        public static T GetValue<T>(DataRow row, string field, T defaultValue)
        {
            object value = row[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return defaultValue;
            }
        }

        public static T GetValue<T>(DataRow row, int columnIndex)
        {
            object value = row[columnIndex];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return default(T);
            }
        }

        public static T GetValue<T>(DataRow row, int columnIndex, T defaultValue)
        {
            object value = row[columnIndex];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// A missing Hashtable key yields null, not DBNull. The cast then gives null for reference
        /// types and throws NullReferenceException for non-nullable value types.
        /// </summary>
        public static T GetValue<T>(Hashtable row, string field)
        {
            object value = row[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// Here too defaultValue replaces only DBNull; a missing key still reaches the cast as
        /// null.
        /// </summary>
        public static T GetValue<T>(Hashtable row, string field, T defaultValue)
        {
            object value = row[field];
            if (!(value is DBNull))
            {
                return (T)(object)value;
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
