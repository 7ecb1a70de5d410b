/*
 * Four operation codes: Add 0, Edit 1, Audit 2 and Umpire 3.
 */
namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 方法类型
    /// </summary>
    public enum PONOManageType : int
    {
        Add = 0,
        Edit = 1,
        Audit = 2,
        Umpire = 3
    }
}
