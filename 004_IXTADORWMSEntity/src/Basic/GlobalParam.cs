/*
 * One named global parameter whose value is kept as a string. It also holds integer type codes 1
 * to 4 for string, decimal, boolean and date-time.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    public class GlobalParam
    {
        //数据类型关系
        public const int tString = 1;
        public const int tDecimal = 2;
        public const int tBoolean = 3;
        public const int tDateTime = 4;
        /// <summary>
        /// RecIsExist is a string constant and is not one of the numeric type codes above.
        /// </summary>
        public const string RecIsExist = "IsExist";

        public string ParamName { get; set; }

        public string ParamValue { get; set; }

        public bool RetState { get; set; }

        public DateTime CreateTime { get; set; }

        public string UserId { get; set; }

        public int RecType { get; set; }

        //备注
       public string Remark { get; set; }
    }
}
