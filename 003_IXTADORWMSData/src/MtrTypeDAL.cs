/*
 * Lists material types from MD.MtrType as MtrType objects with their RecID and type name,
 * optionally limited to one type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;
using System.Data;
using IXTADOR.WMS.Common;


namespace IXTADOR.WMS.Data
{
    public class MtrTypeDAL : BaseDAL
    {
        public IList<MtrType> Get(string MaterialType)
        {

            List<MtrType> Mtrs = new List<MtrType>();
            string SQL = @"SELECT RecID,Type
FROM       MD.MtrType
WHERE     (1 = 1){0}";
            // An empty argument, or one containing 所有, returns every row; otherwise only rows
            // whose Type equals it match, compared as a varchar parameter.
            bool useOrder2 = !string.IsNullOrEmpty(MaterialType) && !MaterialType.Contains("所有");
            SQL = string.Format(SQL, (useOrder2 ? " and  Type=@Type" : string.Empty));
            using (System.Data.Common.DbCommand cmd = this.db.GetSqlStringCommand(SQL))
            {
                if (useOrder2)
                {
                    this.db.AddInParameter(cmd, "@Type", DbType.AnsiString, MaterialType);
                }

                using (IDataReader dr = this.db.ExecuteReader(cmd))
                {
                    while (dr.Read())
                    {
                        MtrType bobj = new MtrType();
                        // RecID is requested as Guid, and the Type column is stored in the
                        // MaterialType property.
                        bobj.RecID = ReaderHelper.GetValue<Guid>(dr, "RecID");
                        bobj.MaterialType = ReaderHelper.GetValue<string>(dr, "Type");
                        Mtrs.Add(bobj);

                    }
                }

                // An empty list means no type matched.
                return Mtrs;
            }
        }

    }
}
