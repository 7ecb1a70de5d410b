/*
 * Keeps the program to one running instance per machine with a mutex named after the product in
 * the Global namespace, so it is seen across user sessions. Call CreateMutex first, and call
 * ReleaseMutex at exit only if CreateMutex returned true.
 */
using System.Threading;
using System.Windows.Forms;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 程序单实例运行
    /// </summary>
    public static class _SingleAPP
    {
        private static Mutex mutex;

        /// <summary>
        /// 创建互斥体，已有实例运行时返回 false
        /// </summary>
        public static bool CreateMutex()
        {
            mutex = new Mutex(true, "Global\\" + Application.ProductName, out bool createdNew);
            if (!createdNew)
            {
                mutex.Dispose();
                mutex = null;
            }
            return createdNew;
        }

        /// <summary>
        /// 释放互斥体
        /// </summary>
        public static void ReleaseMutex()
        {
            if (mutex != null)
            {
                // This must run on the thread that called CreateMutex, because that thread owns
                // the mutex it created.
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }
    }
}
