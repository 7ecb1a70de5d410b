/*
 * Decides whether the logged-in user may use a resource number: the "admin" user ID passes at
 * once, a match in the user's access rights passes, and any other case warns the user and also
 * checks that the resource is defined.
 */
using System;
using System.Linq;
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Data;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.App
{
    public static class UserRightCheck
    {
        public static bool CheckRight(string resourceNo)
        {
            bool rtn = false;
            //admin 拥有所有权限
            if (Program.CurrentLoginUser.UserID == "admin") return true;

            bool chkRight = Program.CurrentLoginUser.AccessRightSet.Where(p => p.ResourceNo == resourceNo).Count() > 0;
            if (chkRight == false)
            {
                _MsgBox.ShowWarning("你当前无权限进行此操作！");
                try
                {
                    // chkRight is reused as the out flag for whether the resource exists; the
                    // method still returns false when it does, since rtn stays false.
                    Resource r_temp = new ResourceDAL().GetByResourceNo(resourceNo, out chkRight);
                    if (chkRight == false)
                    {
                        _MsgBox.ShowError("资源表中缺少" + resourceNo + "的资源定义");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowDBErrorDetailTips(ex, "获取资源表中的数据失败！");
                    return false;
                }
            }
            else rtn = chkRight;
            return rtn;
        }

    }
}
