using System;
using System.Collections.Generic;

namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 用户信息实体类
    /// </summary>
    public class User
    {
        /// <summary>
        /// Idx is text. UserID is the operator number that UserRole also carries.
        /// </summary>
        public string Idx { get; set; }

        /// <summary>
        /// 用户类型
        /// </summary>
        public string UserType { get; set; }

        /// <summary>
        /// 冗余属性，不对应于数据库
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 职务编号,决定操作员权限范围
        /// </summary>
        public string CharactorNo { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 用户简码
        /// </summary>
        public string ShortCode { get; set; }


        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 最近登录时间
        /// </summary>
        public DateTime LastLoginTime { get; set; }

        public string Remark { get; set; }

        public DateTime CreateTime { get; set; }


        /// <summary>
        /// May be null, because nothing here creates the list, so check it before iterating.
        /// </summary>
        public IList<UserRole> AccessRightSet { get; set; }


        public String State { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        public String CharactorName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public String Gender { get; set; }

        /// <summary>
        /// 员工类别
        /// </summary>
        public String EmployeeType { get; set; }

        /// <summary>
        /// 联系方式
        /// </summary>
        public String PhoneNo { get; set; }

        /// <summary>
        /// 部门code
        /// </summary>
        public String DeptNo { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public String DeptName { get; set; }

        /// <summary>
        /// 岗位
        /// </summary>
        public String Post { get; set; }

        /// <summary>
        /// 入职日期
        /// </summary>
        public DateTime Hiredate { get; set; }

        /// <summary>
        /// Leavedate is a string while Hiredate is a DateTime. One is empty when it is null or
        /// blank text, the other when it is DateTime.MinValue.
        /// </summary>
        public String Leavedate { get; set; }

    }
}
