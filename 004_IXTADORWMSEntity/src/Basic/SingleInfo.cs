/*
 * A parameter file for one product type and customer in a plant. It holds a boolean switch for
 * each measured quantity, fields for the file type and picture name, and its parameter rows in
 * SingleList.
 */
using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity.Basic
{
    public class SingleInfo
    {
        public Guid RowID { get; set; }

        public string Werks { get; set; }

        public string ProductType { get; set; }

        public string CustomerID { get; set; }

        public string CstCode { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }

        public DateTime CreateTime { get; set; }

        /// <summary>
        /// EnabledStatus is a string kept apart from the boolean switches below, and nothing here
        /// derives one from the others.
        /// </summary>
        public string EnabledStatus { get; set; }

        public bool IVEnabled { get; set; }

        public bool StdCodeEnabled { get; set; }

        public bool VFEnabled { get; set; }

        public bool WLDEnabled { get; set; }

        public bool IFEnabled { get; set; }

        public bool RAEnabled { get; set; }

        public bool CCTEnabled { get; set; }

        public bool R9Enable { get; set; }
        /// <summary>
        /// 参数档文件类型
        /// </summary>
        public string FilesStatus { get; set; }

        /// <summary>
        /// 参数档对应的图片
        /// </summary>
        public string FilesName { get; set; }

        /// <summary>
        /// SingleList has no initializer, so it is null until a caller assigns it.
        /// </summary>
        public IList<SingleDetail> SingleList { get; set; }

        public string CustomerName { get; set; }

        public string  Remark { get; set; }
    }
}
