/*
 * Loads resource rows from T_Resource into Resource entities: all rows, the rows for one
 * CharactorNo, or a single row by ResourceNo. Each query uses the inherited db object, and columns
 * are mapped through ReaderHelper.GetValue, so a NULL ID or ParentID becomes 0 and a NULL name
 * becomes null. Every catch block only rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace IXTADOR.WMS.Data
{
    public class ResourceDAL : BaseDAL
    {
        /// <summary>
        /// Returns every resource ordered by ID, or an empty list when the table has no rows.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Resource> Get()
        {
            IList<IXTADOR.WMS.Entity.Resource> resourceList = new List<IXTADOR.WMS.Entity.Resource>();
            string sql = "SELECT   ID, ResourceNo, ResourceName, ParentID\r\nFROM      T_Resource\r\nORDER BY ID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.Resource resource = new IXTADOR.WMS.Entity.Resource();

                            resource.ID = ReaderHelper.GetValue<int>(reader, "ID");
                            resource.ResourceNo = ReaderHelper.GetValue<string>(reader, "ResourceNo");
                            resource.ResourceName = ReaderHelper.GetValue<string>(reader, "ResourceName");
                            // A NULL ParentID comes back as 0, so callers cannot tell a NULL
                            // ParentID from a stored 0.
                            resource.ParentID = ReaderHelper.GetValue<int>(reader, "ParentID");

                            resourceList.Add(resource);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resourceList;
        }

        /// <summary>
        /// Finds one resource by its number. When none matches, it returns a new, unfilled entity
        /// and sets isExists to false.
        /// </summary>
        public Entity.Resource GetByResourceNo(string resourceNo, out bool isExists)
        {
            // ResourceNo is not selected, because the argument is copied into the entity instead.
            string sql = @"SELECT ID, ResourceName, ParentID FROM T_Resource Where ResourceNo = @no";
            Entity.Resource o = new Entity.Resource();
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                db.AddInParameter(cmd, "@no", DbType.String, resourceNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        // Only the first matching row is read; with no ORDER BY, the row chosen
                        // among duplicates is not fixed.
                        isExists = reader.Read();
                        if (isExists)
                        {
                            o.ID = ReaderHelper.GetValue<int>(reader, "ID");
                            // The number stored is the caller's argument, exactly as passed.
                            o.ResourceNo = resourceNo;
                            o.ResourceName = ReaderHelper.GetValue<string>(reader, "ResourceName");
                            o.ParentID = ReaderHelper.GetValue<int>(reader, "ParentID");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return o;
        }

        /// <summary>
        /// Returns the resources whose CharactorNo equals the argument, ordered by ID, or an empty
        /// list when none match.
        /// </summary>
        public IList<IXTADOR.WMS.Entity.Resource> Get(string CharactorNo)
        {
            IList<IXTADOR.WMS.Entity.Resource> resourceList = new List<IXTADOR.WMS.Entity.Resource>();
            string sql = "SELECT ID,ResourceNo,ResourceName,ParentID FROM T_RESOURCE WHERE CharactorNo=@CharactorNo ORDER BY ID";
            using (DbCommand cmd = db.GetSqlStringCommand(sql))
            {
                // The value is passed as a parameter, so it is matched exactly and is not part of
                // the SQL text.
                db.AddInParameter(cmd, "@CharactorNo", DbType.String, CharactorNo);
                try
                {
                    using (IDataReader reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.Resource resource = new IXTADOR.WMS.Entity.Resource();

                            resource.ID = ReaderHelper.GetValue<int>(reader, "ID");
                            resource.ResourceNo = ReaderHelper.GetValue<string>(reader, "ResourceNo");
                            resource.ResourceName = ReaderHelper.GetValue<string>(reader, "ResourceName");
                            resource.ParentID = ReaderHelper.GetValue<int>(reader, "ParentID");

                            resourceList.Add(resource);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return resourceList;
        }

    }
}
