/*
 * Links a notice function to the users who receive it. MsgNoticeUserRec holds the function's ID,
 * code and description with last-change info. Each MsgNoticeUserRecDetail names one receiving user
 * and points back through FuncID.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    public class MsgNoticeUserRec
    {
        /// <summary>
        /// 功能ID
        /// </summary>
        public Guid FuncID { get; set; }

        /// <summary>
        /// 功能编码
        /// </summary>
        public String FuncCode { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public String FuncDesc { get; set; }

        public DateTime ModifyTime { get; set; }

        public String ModifyUserID { get; set; }

        public IList<MsgNoticeUserRecDetail> DetailList { get; set; }
    }

    public class MsgNoticeUserRecDetail
    {
        public bool IsSelected { get; set; }

        public Guid DetailID { get; set; }

        public Guid FuncID { get; set; }

        public String NoticeUserID { get; set; }
    }
}
