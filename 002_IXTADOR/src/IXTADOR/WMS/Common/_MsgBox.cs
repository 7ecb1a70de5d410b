/*
 * Shows message boxes under a shared caption with an information, warning, error or question icon.
 * Only the question box returns the user's choice.
 */
using System.Windows.Forms;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class _MsgBox
    {
        /// <summary>
        /// Caption shared by every box in this class.
        /// </summary>
        private const string caption = "系统提示";

        public static void ShowInfo(string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestion(string text)
        {
            // The Yes/No buttons mean the result is normally DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
