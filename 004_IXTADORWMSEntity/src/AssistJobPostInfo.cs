/*
 * Describes a post tied to a process, with a read-only text label derived from its numeric type.
 */
using System;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 辅助岗点
    /// </summary>
    public class AssistJobPostInfo
    {
        public Guid RowID { get; set; }

        public int PostType { get; set; }

        public String PostTypeStr
        {
            get
            {
                // Only 0 maps to 直接; every other value, including negative or unknown codes, falls
                // through to 辅助.
                if (PostType == 0)
                    return "直接";
                else
                    return "辅助";
            }
        }

        public string PostName { get; set; }

        public Guid ProcessID { get; set; }

        public string ProcessName { get; set; }
    }
}
