/*
 * Two operation codes, 0 and 1, each reachable under several alias names that share its value.
 */
namespace IXTADOR.WMS.Entity
{
    /// <summary>
    /// 方法类型
    /// </summary>
    public enum ManageType : int
    {
        Add = 0,
        Edit = 1,
        ADD = Add,
        AddNew = Add,
        Adding = Add,
        New = Add,
        MODIFY = Edit,
        EditInfo = Edit,
        Update = Edit,
    }
}
