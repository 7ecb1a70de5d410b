/*
 * Gives each derived data class the configured default Enterprise Library database.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace IXTADOR.WMS.Data
{
    public class BaseDAL
    {
        protected Database db = DatabaseFactory.CreateDatabase();
    }
}
