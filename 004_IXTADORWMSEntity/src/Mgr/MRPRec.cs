/*
 * Defines a three-level result tree that is serialized through data contracts, where every
 * property is a DataMember. An MRPRec holds a CatList of MRPRecPrdDetail rows, and each of those
 * holds a DetailList of MRPRecMtrDetail rows. Child rows repeat their parent's key in a Guid
 * property named after it, so the tree can be rebuilt from flat rows. The classes hold no logic,
 * and none of the values are validated or linked automatically.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTADOR.WMS.Entity.Mgr
{
    #region Model
    /// <summary>
    /// MRP结果主表
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class MRPRec
    {
        #region Property Members
        /// <summary>
        /// MRPID
        /// </summary>
        [DataMember()]
        public Guid MRPID
        {
            get;
            set;
        }
        /// <summary>
        /// 销售订单
        /// </summary>
        [DataMember()]
        public Guid SFID
        {
            get;
            set;
        }
        /// <summary>
        /// 鞋型编号
        /// </summary>
        [DataMember()]
        public string BillNo
        {
            get;
            set;
        }
        /// <summary>
        /// 产品代号
        /// </summary>
        [DataMember()]
        public string PrdCode
        {
            get;
            set;
        }
        /// <summary>
        /// 计算日期
        /// </summary>
        [DataMember()]
        public string FocusDate
        {
            // FocusDate is plain text rather than a DateTime, so no date format is enforced here,
            // and producers and consumers must agree on one.
            get;
            set;
        }
        /// <summary>
        /// 机台数
        /// </summary>
        [DataMember()]
        public decimal Count
        {
            // Count is a decimal like the other quantities, so fractional values are not rejected
            // by the type.
            get;
            set;
        }
        /// <summary>
        /// 排产总数
        /// </summary>
        [DataMember()]
        public decimal FocusQty
        {
            get;
            set;
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        [DataMember()]
        public string UserID
        {
            get;
            set;
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember()]
        public DateTime ModifyTime
        {
            // An unset ModifyTime keeps the DateTime default rather than null, so consumers cannot
            // tell "never set" apart by a null check.
            get;
            set;
        }
        ///<summary>
        ///计算数
        ///</summary>
        [DataMember()]
        public decimal Qty
        {
            get;
            set;
        }
        /// <summary>
        /// MRPRecPrdDetail列表
        /// </summary>
        [DataMemberAttribute()]
        public IList<MRPRecPrdDetail> CatList
        {
            // The list has no initializer, so it is null until a caller assigns it, and code that
            // walks the tree must check for null before iterating.
            get;
            set;
        }
        #endregion Property Members
    }
    #endregion

    #region Model
    /// <summary>
    /// MRP结果产品明细表
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class MRPRecPrdDetail
    {
        #region Property Members
        /// <summary>
        /// DetailID
        /// </summary>
        [DataMember()]
        public Guid DetailID
        {
            get;
            set;
        }
        /// <summary>
        /// MRPID
        /// </summary>
        [DataMember()]
        public Guid MRPID
        {
            // This value is not kept in step with the owning MRPRec automatically, so whoever
            // fills CatList must copy the parent's MRPID into each row.
            get;
            set;
        }
        /// <summary>
        /// 销售订单明细ID
        /// </summary>
        [DataMember()]
        public Guid SFDetailID
        {
            get;
            set;
        }
        /// <summary>
        /// 产品代号
        /// </summary>
        [DataMember()]
        public string PrdCode
        {
            get;
            set;
        }
        /// <summary>
        /// 需求数
        /// </summary>
        [DataMember()]
        public decimal PrdQty
        {
            get;
            set;
        }
        /// <summary>
        /// 可生产数
        /// </summary>
        [DataMember()]
        public decimal MFGQty
        {
            // MFGQty and PrdQty are independent decimals, and nothing here keeps one below or
            // above the other.
            get;
            set;
        }
        /// <summary>
        /// MRPRecMtrDetail列表
        /// </summary>
        [DataMemberAttribute()]
        public IList<MRPRecMtrDetail> DetailList
        {
            // Like CatList, DetailList starts as null and must be assigned before material rows
            // are added.
            get;
            set;
        }
        #endregion Property Members
    }
    #endregion

    #region Model
    /// <summary>
    /// MRP结果物料明细
    /// </summary>
    [DataContractAttribute]
    [Serializable()]
    public class MRPRecMtrDetail
    {
        #region Property Members
        /// <summary>
        /// DetailID
        /// </summary>
        [DataMember()]
        public Guid DetailID
        {
            get;
            set;
        }
        /// <summary>
        /// PrdDetailID
        /// </summary>
        [DataMember()]
        public Guid PrdDetailID
        {
            // This must be set by hand to the owning MRPRecPrdDetail.DetailID, because nesting in
            // DetailList does not set it.
            get;
            set;
        }
        /// <summary>
        /// MtrID
        /// </summary>
        [DataMember()]
        public Guid MtrID
        {
            get;
            set;
        }
        /// <summary>
        /// MtrQty
        /// </summary>
        [DataMember()]
        public decimal MtrQty
        {
            get;
            set;
        }
        #endregion Property Members
    }
    #endregion
}
