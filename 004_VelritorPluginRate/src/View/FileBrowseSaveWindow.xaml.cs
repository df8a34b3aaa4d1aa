/*
 * Dialog that collects a destination path for an Excel export. A save dialog fills txtFileName,
 * though the text box can hold any text. Export copies that text into FileName and sets
 * DialogResult to true. An empty text box produces a message and keeps the window open.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;
using ComboBoxEx = Velritor.Frame.CommonControl.ComboBoxEx;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 文件选择窗口
    /// </summary>
    public partial class FileBrowseSaveWindow
    {
        public string FileName;
        public FileBrowseSaveWindow()
        {
            InitializeComponent();
        }

        private void BtnSaveFileDialog_Click(object sender, RoutedEventArgs e)
        {
            var openFileDlg = new Microsoft.Win32.SaveFileDialog();
            // The default name carries a timestamp down to the second, so suggestions made in
            // different seconds do not collide.
            openFileDlg.FileName = string.Format("利率现金流{0}.xls", DateTime.Now.ToString("yyyyMMddHHmmss"));
            openFileDlg.Filter = "(*.xls)|*.xls|(*.xlsx)|*.xlsx";
            var userRootPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            var userPath = Path.Combine(userRootPath, "Downloads");
            openFileDlg.InitialDirectory = userPath;
            // If the save dialog is cancelled, the text box keeps its previous value.
            if (openFileDlg.ShowDialog() != true)
            {
                return;
            }
            txtFileName.Text = openFileDlg.FileName;
        }

        private void BtnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Only emptiness is checked here. The path is not validated, and the file may not
            // exist yet.
            if (string.IsNullOrEmpty(txtFileName.Text))
            {
                ConfirmMessageBox.Show("请选择导出的文件！");
                return;
            }
            FileName = txtFileName.Text;
            DialogResult = true;
        }
    }
}
