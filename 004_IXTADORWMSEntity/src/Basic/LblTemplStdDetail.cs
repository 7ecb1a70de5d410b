/*
 * One label template entry: its name, file path, record type, status, creator, remark and the
 * template bytes in ImageData. RecTypeStr maps the record type to a display label using the
 * constants of LblTemplStd, so changing those values changes which RecType gets which label.
 */
using System;

namespace IXTADOR.WMS.Entity.Basic
{
    /// <summary>
    /// 标签模板
    /// </summary>
    public class LblTemplStdDetail
    {
        public Guid rowId { get; set; }

        //模板类型ID
        public Guid TemplTypeId { get; set; }

        //标签模板名称
        public string TemplName { get; set; }

        //标签模板路径
        public string TemplPath { get; set; }

        //记录类型 1卷盘标签 2包装袋标签 3包装箱标签
        public int RecType { get; set; }

        //记录类型
        public string RecTypeStr
        {
            get
            {
                // For example, RecType 2 matches cTemplBag and returns 包装袋标签, while 0, 4 or any
                // other value falls to the default.
                switch (RecType)
                {
                    case LblTemplStd.cTemplJP:
                        return "卷盘标签";
                    case LblTemplStd.cTemplBag:
                        return "包装袋标签";
                    case LblTemplStd.cTempBox:
                        return "包装箱标签";
                    default :
                        return "未定义标签";
                }
            }
        }

        //是否有效 
        public bool RetState { get; set; }

        //  创建时间
        public DateTime CreateTime { get; set; }

        //创建人
        public string UserId { get; set; }

        //创建人
        public string UserName { get; set; }

        //备注
        public string Remark { get; set; }

       //模板数据
        public byte[] ImageData { get; set; }
    }
}
