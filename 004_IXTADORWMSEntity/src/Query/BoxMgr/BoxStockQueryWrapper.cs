/*
 * One row of a box stock query result: a model and its whole-number stock quantity.
 */
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Query.BoxMgr
{
    /// <summary>
    /// 纸箱库存查询包装类
    /// </summary>
    [DataContract(IsReference = true)]
    public class BoxStockQueryWrapper
    {
        public string Model { get; set; }
        public int StkQty { get; set; }
    }
}
