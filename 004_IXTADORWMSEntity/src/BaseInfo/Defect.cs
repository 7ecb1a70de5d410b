/*
 * Describes one defect code under a process and a referenced process, with the names of both, a
 * description, an enabled flag, a creation time and an Idx.
 */
using System;

namespace IXTADOR.WMS.Entity.BaseInfo
{
    public class Defect
    {
        public Guid DefectID { get; set; }

        public Guid ProcessID { get; set; }

        public Guid RefProcessID { get; set; }

        public string RefProcessName { get; set; }

        public string ProcessName { get; set; }

        public string DefectCode { get; set; }

        public string DefectName { get; set; }

        public string DefectDesc { get; set; }

        public bool RecStatus { get; set; }

        public string RecStatusStr
        {
            get
            {
                // The label is computed on each read and has no setter: true reads 启用 and false
                // reads 停用.
                if (RecStatus)
                    return "启用";
                else
                    return "停用";
            }
        }

        public DateTime CreateTime { get; set; }

        public int Idx { get; set; } 
    }
}
