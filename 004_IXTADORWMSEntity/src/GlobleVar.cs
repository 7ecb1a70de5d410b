/*
 * Holds one shared error-message template; string.Format must supply {0} a message, {1} debug
 * details and {2} a stack trace.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 全局静态变量
    /// </summary>
    public class GlobleVar
    {
        public const String sql_error_tips_tp = "{0}\n可能原因：\n1) 网络故障；\n2) 数据库服务器故障；\n3) 程序异常。\n请重试或请求管理员协助！\n调试信息：\n{1}\n\n异常堆栈：\n{2}";
    }
}
