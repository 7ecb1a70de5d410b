/*
 * A warning message record whose MsgNotice property builds its display text on every read from the
 * other fields.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 预警消息
    /// </summary>
    public class MsgNoticeInfo
    {
        public Guid RecID { get; set; }

        public Guid FuncID { get; set; }

        public string FuncCode { get; set; }

        public string FuncDesc { get; set; }

        public String WarnName { get; set; }

        public String WarnDesc { get; set; }

        public DateTime CreateTime { get; set; }

        public String CreateUserID { get; set; }

        /// <summary>
        /// 是否已经查看
        /// </summary>
        public bool IsRead { get; set; }

        public String MsgNotice
        {
            get
            {
                String totalMsgNotic = string.Empty;

                // An ordinal, case-sensitive match: only the exact code MajorAlarm gets the
                // detailed layout, and a null FuncCode falls through to the review text.
                if (FuncCode == "MajorAlarm")
                {
                    // The placeholder order differs from the layout. {3}, the 24-hour creation
                    // time, comes first, then FuncDesc:WarnName, then WarnDesc.
                    totalMsgNotic = string.Format("消息产生时间:{3}\r\n{0}:{1}\r\n详细信息:{2}", FuncDesc, WarnName, WarnDesc, CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    return totalMsgNotic;
                }

                // For every other code, WarnName and WarnDesc are left out and a fixed request to
                // review soon follows FuncDesc.
                totalMsgNotic = string.Format("消息产生时间:{2}\r\n{0}:{1}", FuncDesc, "请尽快审核", CreateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                return totalMsgNotic;
            }
        }
    }
}
