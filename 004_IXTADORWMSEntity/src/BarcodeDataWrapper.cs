/*
 * A label print request carrying the template path, rows of string tag pairs, the copy count and a
 * test flag, shaped for data-contract serialisation.
 */
using System;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// With DataContract on the class, DataContractSerializer writes only the members marked
    /// DataMember, so a new property left unmarked would silently not travel.
    /// </summary>
    [DataContract]
    public class BarcodeDataWrapper
    {
        /// <summary>
        /// 请求ID
        /// </summary>
        [DataMember]
        public Guid ReqID { get; set; }
        /// <summary>
        /// btw完整路径
        /// </summary>
        [DataMember]
        public string BtwPath { get; set; }
        /// <summary>
        /// 数据标签
        /// </summary>
        [DataMember]
        public KVPairExOfStringString[][] TagArr { get; set; }
        /// <summary>
        /// 要打印的份数
        /// </summary>
        [DataMember]
        public int PrintCount { get; set; }
        /// <summary>
        /// 是否测试打印
        /// </summary>
        [DataMember]
        public bool IsTest { get; set; }
        [DataMember]
        public string PrintType { get; set; }
    }
}
