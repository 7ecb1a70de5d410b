/*
 * A generic reply envelope carrying the payload, a success flag, a message and stack text, plus
 * login-related extras: a role list, a User and a domain-account flag.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 响应类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RspWrapper<T>
    {
        public T Instance { get; set; }

        public bool OK { get; set; }

        public String Msg { get; set; }

        public String StackInfo { get; set; }

        public IList<UserRole> list { get; set; }

        public User User { get; set; }

        public bool IsDomainAccounts { get; set; }
    }
}
