/*
 * A typed string lookup row: StrType holds one of the ten str_type codes, StrValue holds the text,
 * StrDesc describes it, and RecStatus marks deletion.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 数据表实体
    /// </summary>
    public class StringData
    {
        /// <summary>
        /// The codes run from 0 to 9 in order. The StrType comment names only 0, order model, and
        /// 1, customer; the others are known only by their constant names.
        /// </summary>
        public const int str_type_prd = 0x0;
        public const int str_type_custom = 0x1;
        public const int str_type_chiptype = 0x2;
        public const int str_type_holdertype = 0x3;
        public const int str_type_chipsize = 0x4;
        public const int str_type_holdersize = 0x5;
        public const int str_type_chippro = 0x6;
        public const int str_type_holderpro = 0x7;
        public const int str_type_chipbri = 0x8;
        public const int str_type_holderbri = 0x9;

        /// <summary>
        /// 行ID
        /// </summary>
        public Guid RowID { get; set; }

        /// <summary>
        /// 字符串值
        /// </summary>
        public String StrValue { get; set; }

        /// <summary>
        /// 类型 0-工单型号 1-客户
        /// </summary>
        public int StrType { get; set; }

        /// <summary>
        /// 字符串描述
        /// </summary>
        public String StrDesc { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        public bool RecStatus { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 冗余标记
        /// </summary>
        public Boolean IsSelected { get; set; }

    }
}
