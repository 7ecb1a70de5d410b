using System;
using System.Collections.Concurrent;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 响应结果集
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class OperationResponse<T>
    {
        /// <summary>
        /// 返回的数据实体
        /// </summary>
        public T Instance { get; set; }

        /// <summary>
        /// 操作是否成功
        /// </summary>
        public Boolean IsOK { get; set; }

        /// <summary>
        /// 结果消息描述
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// 结果堆栈信息或错误信息
        /// </summary>
        public String StackInfo { get; set; }
    }
}
