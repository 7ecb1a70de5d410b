/*
 * A non-generic string key/value pair marked for data-contract serialisation, so both members
 * travel with the contract.
 */
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 字符串键值对
    /// </summary>
    [DataContract]
    public class KVPairExOfStringString
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
