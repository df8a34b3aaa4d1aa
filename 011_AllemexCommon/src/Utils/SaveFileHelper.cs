/*
 * Wraps the WinForms save and open dialogs into single static calls that return the chosen full
 * path, or null when the dialog is closed in any other way than OK.
 */
using System.Windows.Forms;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// 保存文件帮助类
    /// </summary>
    public class SaveFileHelper
    {
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="name">文件名</param>
        /// <param name="filter">保存文件筛选器 .txt files (*.txt)|*.txt|All files (*.*)|*.*"</param>
        /// <returns></returns>
        public static string SaveFileDialog(string name, string filter)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = filter;
            // FilterIndex is 1-based, so the first description and pattern pair in filter is
            // preselected.
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = name;//默认文件名
            // Puts the process's current directory back after the dialog closes, so later relative
            // paths resolve as before.
            saveFileDialog1.RestoreDirectory = true;

            // Cancel or closing the dialog returns null, so callers check for null before using
            // the path.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog1.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filter">.txt files (*.txt)|*.txt|All files (*.*)|*.*"</param>
        /// <returns></returns>
        public static string OpenFileDialog(string filter, string title = "")
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = filter;
            openFileDialog1.FilterIndex = 1;
            // An empty title leaves the dialog's default caption.
            openFileDialog1.Title = title;
            openFileDialog1.RestoreDirectory = true;


            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog1.FileName;
            }
            else
            {
                return null;
            }
        }
    }
}
