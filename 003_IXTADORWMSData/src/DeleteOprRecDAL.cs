/*
 * Records a deletion operation as one row in the DeleteOprRec table, taking the method name, a
 * remark and the operator's user id either from a DeleteOprRec object or as three strings.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;
using System.Data;
using IXTADOR.WMS.Common;


namespace IXTADOR.WMS.Data
{
    public class DeleteOprRecDAL : BaseDAL
    {
        /// <summary>
        /// A null obj fails when its properties are read, before the command executes.
        /// </summary>
        public bool Add(DeleteOprRec obj)
        {
            // OprTime is filled by getdate(), so the stored time comes from the database server's
            // clock, not the caller's.
            string SQL =
                @"INSERT INTO [DMS_BMTC].[dbo].[DeleteOprRec]
           ([Method]
           ,[Remark]
           ,[OprUserId]
           ,[OprTime])
     VALUES
           (@Method
           ,@Remark
           ,@OprUserId
           ,getdate())";
            try
            {
                using (System.Data.Common.DbCommand cmd = this.db.GetSqlStringCommand(SQL))
                {
                    this.db.AddInParameter(cmd, "@Method", DbType.String, obj.Method);
                    this.db.AddInParameter(cmd, "@Remark", DbType.String, obj.Remark);
                    this.db.AddInParameter(cmd, "@OprUserId", DbType.String, obj.OprUserId);

                    // True when the insert affected at least one row; database errors reach the
                    // caller unchanged.
                    return this.db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }

        public bool Add(string method, string remark, string oprUserId)
        {
            string SQL =
                @"INSERT INTO [DMS_BMTC].[dbo].[DeleteOprRec]
           ([Method]
           ,[Remark]
           ,[OprUserId]
           ,[OprTime])
     VALUES
           (@Method
           ,@Remark
           ,@OprUserId
           ,getdate())";
            try
            {
                using (System.Data.Common.DbCommand cmd = this.db.GetSqlStringCommand(SQL))
                {
                    // Parameters are typed String, so the values go as nvarchar.
                    this.db.AddInParameter(cmd, "@Method", DbType.String, method);
                    this.db.AddInParameter(cmd, "@Remark", DbType.String, remark);
                    this.db.AddInParameter(cmd, "@OprUserId", DbType.String, oprUserId);

                    return this.db.ExecuteNonQuery(cmd) > 0;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
