/*
 * Opens a form of type T as a maximized MDI child of the given parent, keeping at most one child
 * per exact type and capping the parent at ten children. When an instance already exists, that
 * instance is activated and returned; when the cap is reached, a warning is shown and null is
 * returned.
 */
using System.Windows.Forms;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// WinForm操作
    /// </summary>
    public static class _WinFrom
    {
        /// <summary>
        /// 打开窗口
        /// </summary>
        /// <typeparam name="T">窗口名称</typeparam>
        /// <param name="parentForm">窗口归属</param>
        /// <returns></returns>
        public static T ShowCalledForm<T>(Form parentForm) where T : Form, new()
        {
            //判断窗体数量
            if (parentForm.MdiChildren.Length > 9)
            {
                // The count check runs before the existence check, so with ten children open even
                // a type that is already open returns null instead of being activated.
                _MsgBox.ShowWarning("为了保证软件的运行速度，系统最多允许打开10个标签页！\n如有需要，请先关掉不用的页面，再打开新的页面！");
                return null;
            }

            //创建窗体对象
            T returnForm = CreateFormModel<T>(parentForm);
            // A null result means CreateFormModel found an existing child of type T.
            if (returnForm != null)
            {
                //设置归属、父窗体、并最大化显示
                returnForm.MdiParent = parentForm;
                returnForm.WindowState = FormWindowState.Maximized;
                returnForm.Show();
            }
            else
            {
                //循环目标窗口
                foreach (var item in parentForm.MdiChildren)
                {
                    //如果目标窗口已被加载，将其激活
                    if (item.GetType() == typeof(T))
                    {
                        // No break follows, so if several children of type T exist, each is
                        // activated in turn and the last one is returned.
                        item.Activate();
                        returnForm = (T)item;
                    }
                }
            }

            //返回窗体对象
            return returnForm;
        }

        /// <summary>
        /// 创建窗体对象
        /// </summary>
        /// <typeparam name="T">窗口名称</typeparam>
        /// <param name="parentForm">窗口归属</param>
        /// <returns></returns>
        private static T CreateFormModel<T>(Form parentForm) where T : Form, new()
        {
            //窗口是否存在
            if (IsFormCreated<T>(parentForm))
                return null;

            //返回窗体对象
            return new T();
        }

        /// <summary>
        /// 窗口是否存在
        /// </summary>
        /// <typeparam name="T">窗口名称</typeparam>
        /// <param name="parentForm">窗口归属</param>
        /// <returns></returns>
        private static bool IsFormCreated<T>(Form parentForm) where T : Form, new()
        {
            foreach (var item in parentForm.MdiChildren)
            {
                // Exact type comparison: a child whose type derives from T does not count as an
                // existing T.
                if (item.GetType() == typeof(T))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
