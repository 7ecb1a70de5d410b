/*
 * Gives each derived SPC data class the configured default Enterprise Library database.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Common;

namespace IXTADOR.WMS.SPC.Data
{
    public class BaseDAL
    {
        protected Database db = DatabaseFactory.CreateDatabase();
    }
}
