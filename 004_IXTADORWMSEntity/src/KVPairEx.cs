namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 键值对
    /// </summary>
    /// <typeparam name="K">键类型</typeparam>
    /// <typeparam name="V">值类型</typeparam>
    public class KVPairEx<K, V>
    {
        /// <summary>
        /// 键
        /// </summary>
        public K Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public V Value { get; set; }
    }
}
