/*
 * Dialog that collects an existing Excel file to import. An open dialog, starting in the user's
 * Downloads folder, fills txtFileName. Import accepts the text only if it is non-empty and names
 * an existing file, then stores it in FileName and sets DialogResult to true. Any failure shows a
 * message and leaves FileName unchanged.
 */
using System;
using System.IO;
using System.Windows;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 文件选择窗口
    /// </summary>
    public partial class FileBrowseWindow
    {
        public string FileName;
        public FileBrowseWindow()
        {
            InitializeComponent();
        }

        private void BtnOpenFileDialog_Click(object sender, RoutedEventArgs e)
        {
            var openFileDlg = new Microsoft.Win32.OpenFileDialog();
            var userRootPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var userPath = Path.Combine(userRootPath, "Downloads");
            openFileDlg.InitialDirectory = userPath;
            // Each filter entry is a display/pattern pair separated by "|", so the user can choose
            // between .xls and .xlsx.
            openFileDlg.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            var result = openFileDlg.ShowDialog();
            if (result != true)
            {
                return;
            }
            txtFileName.Text = openFileDlg.FileName;
        }

        private void BtnImportExcel_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtFileName.Text))
            {
                ConfirmMessageBox.Show("请选择导入的文件！");
                return;
            }
            // Typed or edited paths are checked here because the text box is not limited to dialog
            // picks.
            if (!File.Exists(txtFileName.Text))
            {
                ConfirmMessageBox.Show("选择导入的文件不存在！");
                return;
            }
            FileName = txtFileName.Text;
            DialogResult = true;
        }
    }
}
