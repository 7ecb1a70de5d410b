/*
 * Lookup queries that return key/value pairs. They cover processes from UT_Process filtered by
 * user type and optionally by a name prefix, and equipment rows of M2.EquipmentMgrRec for one
 * process, split into SMD and SMT variants. They also cover machine numbers from SMT_MachineNoRec.
 * Each method opens its own command through the inherited db, maps every row into a new KVPairEx
 * and returns the list, which is empty when no rows match. No state is kept between calls, and
 * callers pick an overload by argument types: a single string argument is the user type, not a
 * process name.
 */
using IXTADOR.WMS.Entity;
using System.Collections.Generic;

namespace IXTADOR.WMS.Data.BaseInfo
{
    public class ProcessDAL : BaseDAL
    {
        /// <summary>
        /// Returns only rows with RecStatus 'TRUE' and the given user type, ordered by ProcessName
        /// ascending. Key is ProcessID and Value is ProcessName.
        /// </summary>
        public IList<KVPairEx<System.Guid, string>> Get(string UserType)
        {
            IList<KVPairEx<System.Guid, string>> lst = new List<KVPairEx<System.Guid, string>>();
            string cmdText = @"SELECT ProcessID, ProcessName FROM UT_Process where RecStatus='TRUE' and UserType=@UserType order by ProcessName asc";

            using (var cmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    // UserType is sent as a parameter, so its value is compared as data and never
                    // becomes part of the SQL text.
                    db.AddInParameter(cmd, "@UserType", System.Data.DbType.String, UserType);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.KVPairEx<System.Guid, string> obj = new IXTADOR.WMS.Entity.KVPairEx<System.Guid, string>();
                            obj.Key = IXTADOR.WMS.Data.ReaderHelper.GetValue<System.Guid>(reader, "ProcessID");
                            obj.Value = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ProcessName");
                            lst.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return lst;
        }
        /// <summary>
        /// Same result shape as Get(string), with an optional prefix match on ProcessName.
        /// </summary>
        public IList<KVPairEx<System.Guid, string>> Get(string strProce, string UserType)
        {
            IList<KVPairEx<System.Guid, string>> lst = new List<KVPairEx<System.Guid, string>>();
            string cmdText = @"SELECT ProcessID, ProcessName FROM UT_Process where RecStatus='TRUE' and UserType=@UserType";
            if (!string.IsNullOrEmpty(strProce))
            {
                // The LIKE clause is added only for a non-empty strProce, and the bound value is
                // strProce followed by "%". For example, "SMT" becomes "SMT%", which matches "SMT
                // Reflow" but not "Pre-SMT". With null or "", the clause is left out and every
                // active process of the user type is returned.
                cmdText += " and ProcessName like @ProcessName";
            }
            cmdText += " order by ProcessName asc";
            using (var cmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    db.AddInParameter(cmd, "@UserType", System.Data.DbType.String, UserType);
                    db.AddInParameter(cmd, "@ProcessName", System.Data.DbType.String, strProce + "%");
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.KVPairEx<System.Guid, string> obj = new IXTADOR.WMS.Entity.KVPairEx<System.Guid, string>();
                            obj.Key = IXTADOR.WMS.Data.ReaderHelper.GetValue<System.Guid>(reader, "ProcessID");
                            obj.Value = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "ProcessName");
                            lst.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return lst;
        }
        /// <summary>
        /// Returns the equipment under the given process whose UserType is 'SMD', with Key EqOnlyNo
        /// and Value EqNo. There is no ORDER BY, so row order is whatever the database returns.
        /// </summary>
        public IList<KVPairEx<string, string>> Get(System.Guid ProcessID)
        {
            IList<KVPairEx<string, string>> lst = new List<KVPairEx<string, string>>();
            string cmdText = @"select EqOnlyNo,EqNo from M2.EquipmentMgrRec where ProcessID=@ProcessID and UserType='SMD'";
            try
            {
                using (var cmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(cmd, "@ProcessID", System.Data.DbType.Guid, ProcessID);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.KVPairEx<string, string> obj = new IXTADOR.WMS.Entity.KVPairEx<string, string>();
                            obj.Key = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "EqOnlyNo");
                            obj.Value = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "EqNo");
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Same query and mapping as Get(Guid), except that it selects equipment whose UserType is
        /// 'SMT'.
        /// </summary>
        public IList<KVPairEx<string, string>> GetSmt(System.Guid ProcessID)
        {
            IList<KVPairEx<string, string>> lst = new List<KVPairEx<string, string>>();
            string cmdText = @"select EqOnlyNo,EqNo from M2.EquipmentMgrRec where ProcessID=@ProcessID and UserType='SMT'";
            try
            {
                using (var cmd = db.GetSqlStringCommand(cmdText))
                {
                    db.AddInParameter(cmd, "@ProcessID", System.Data.DbType.Guid, ProcessID);
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.KVPairEx<string, string> obj = new IXTADOR.WMS.Entity.KVPairEx<string, string>();
                            obj.Key = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "EqOnlyNo");
                            obj.Value = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "EqNo");
                            lst.Add(obj);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return lst;
        }

        /// <summary>
        /// Returns every machine number without any filter, with Key RowID and Value MachineNo,
        /// sorted by MachineNo ascending.
        /// </summary>
        public IList<KVPairEx<System.Guid, string>> Get()
        {
            IList<KVPairEx<System.Guid, string>> lst = new List<KVPairEx<System.Guid, string>>();
            string cmdText = @"select RowID,MachineNo from SMT_MachineNoRec order by MachineNo asc";

            using (var cmd = db.GetSqlStringCommand(cmdText))
            {
                try
                {
                    using (var reader = db.ExecuteReader(cmd))
                    {
                        while (reader.Read())
                        {
                            IXTADOR.WMS.Entity.KVPairEx<System.Guid, string> obj = new IXTADOR.WMS.Entity.KVPairEx<System.Guid, string>();
                            obj.Key = IXTADOR.WMS.Data.ReaderHelper.GetValue<System.Guid>(reader, "RowID");
                            obj.Value = IXTADOR.WMS.Data.ReaderHelper.GetValue<string>(reader, "MachineNo");
                            lst.Add(obj);
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
            return lst;
        }
    }


}
