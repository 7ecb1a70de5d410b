/*
 * Records which user logged in, when, and under which user type.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    public class LoginInfo
    {
        public String UserID { get; set; }
        public DateTime LoginTime { get; set; }
        public String UserType { get; set; }
    }
}
