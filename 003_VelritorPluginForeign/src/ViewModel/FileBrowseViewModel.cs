/*
 * Lets the user pick local files and upload them as attachments to one application. The
 * constructor that takes an entity copies the application's existing attachments into FileList and
 * takes its number as applyId. BrowseFile and UpLoadFile share one OpenFileDialog instance, so
 * UpLoadFile works on whatever BrowseFile last selected, and BrowseFile has to run first.
 * UpLoadFile checks the ten-file limit, then checks that each file exists and its size, then
 * uploads each file through CommonService and appends the stored name to FileList. GetFileCount
 * asks the server how many attachments the application already has.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8;
using Allemex.Common.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551E564;
using Allemex.Core.Extension;
using Allemex.Common.Env;
using System.IO;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 真实性审核附件上传视图模型
    /// </summary>
    public class FileBrowseViewModel:BasePanelItemViewModel
    {
        /// <summary>
        /// Ceiling on attachments per application. UpLoadFile compares the entries already in
        /// FileList plus the newly selected files against it.
        /// </summary>
        private static readonly int FileCount=10;
        IAuthenticityQuotaBllService authenticityQuotaBllService = new AuthenticityQuotaBllService();
        private string applyId;
        private string fileNameText;
        private ICommand browseCommand;
        private ICommand upLoadCommand;
        /// <summary>
        /// One dialog lives as long as the view model. This lets UpLoadFile read the FileNames
        /// chosen in the most recent BrowseFile call.
        /// </summary>
        OpenFileDialog dialog = new OpenFileDialog();
        /// <summary>
        /// Holds the application's attachments: those copied from the entity's GROUP in the
        /// constructor plus those uploaded in this session. Each entry pairs the local display name
        /// with the name the server stored the file under.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551E564.FileName> FileList=new List<Allemex.Communication.VO.P8.A0551E564.FileName>();
        AuthenticityQuotaEntity Quotaentity;

        public string FileNameText
        {
            get
            {
                return fileNameText;
            }
            set
            {
                Set(() => FileNameText, ref fileNameText, value);
            }
        }

        public ICommand BrowseCommand
        {
            get
            {
                return browseCommand ?? (browseCommand = new RelayCommand(BrowseFile));
            }
        }

        public ICommand UpLoadCommand
        {
            get
            {
                return upLoadCommand ?? (upLoadCommand = new RelayCommand(UpLoadFile));
            }
        }

        public FileBrowseViewModel()
        { }

        public FileBrowseViewModel(string applyid)
        {

            applyId = applyid;
        }

        /// <summary>
        /// Copying each existing attachment into FileList makes the ten-file limit count them. With
        /// a null entity, FileList stays empty and applyId stays null.
        /// </summary>
        public FileBrowseViewModel(AuthenticityQuotaEntity entity)
        {
            Quotaentity = entity;
            if (Quotaentity != null)
            {
                if (Quotaentity.GROUP != null)
                {
                    foreach (var item in Quotaentity.GROUP)
                    {
                        Allemex.Communication.VO.P8.A0551E564.FileName fileName = new Allemex.Communication.VO.P8.A0551E564.FileName();
                        fileName.AtchFileNm = item.AtchFileNm;
                        fileName.FileRteNm = item.FileRteNm;
                        FileList.Add(fileName);
                    }
                }
                applyId = entity.ApplyNo;
            }

        }

        private void BrowseFile()
        {
            string downloadDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            dialog.InitialDirectory = downloadDir;
            dialog.Filter = "(*.pdf)|*.pdf|(*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.doc)|*.doc|(*.docx)|*.docx";
            dialog.Multiselect = true;
            // A cancelled or closed dialog yields false or null. Returning here keeps the previous
            // selection text.
            if (!dialog.ShowDialog().GetValueOrDefault())
            {
                return;
            }
            // Full paths are appended with no separator. UpLoadFile only tests this text for
            // emptiness and reads the actual paths from the dialog.
            FileNameText = "";
            foreach (String s in dialog.FileNames)
            {
                FileNameText += s;
            }
        }

        /// <summary>
        /// Builds the query from the current company and applyId, and returns the size of the
        /// response's GROUP. It returns 0 when applyId is null, when GROUP is null, or when the
        /// call throws, in which case the error is reported first.
        /// </summary>
        private int GetFileCount()
        {
            var request = new RequestA0551E568();
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            if (applyId != null)
            {
                request.FxTnRsrvtnBsnID = applyId;
                try
                {
                    FxtnAthLmtMgt response = authenticityQuotaBllService.GetApplyInfo(request);
                    if (response.GROUP == null)
                        return 0;
                    else
                        return response.GROUP.Count;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "附件数量交验失败", new ExceptonMessageWindow());
                }
            }
            return 0;
        }

        private void UpLoadFile()
        {
            if (string.IsNullOrEmpty(FileNameText))
            {
                ConfirmMessageBox.Show("请选择导入的文件！");
                return;
            }

            // Example: 7 attachments already held plus 4 selected gives 11, which is over 10, so
            // nothing is uploaded and the message cites 7.
            int count=FileList.Count;

            if (dialog.FileNames.Count() + count > FileCount)
            {
                ConfirmMessageBox.Show("提示", string.Format("每笔申请只能提交10个附件，您已提交{0}个附件.", count));
                return;
            }

            // Files are checked and uploaded one at a time in selection order. A missing or
            // oversized file stops the loop, but files uploaded earlier in the same loop stay in
            // FileList.
            foreach (string f in dialog.FileNames)
            {

                if (!File.Exists(f))
                {
                    ConfirmMessageBox.Show("选择导入的文件不存在！");
                    return;
                }
                FileInfo fInfo=new FileInfo(f);
                // The limit is 10 * 1024 * 1024 = 10,485,760 bytes. A file of exactly that size
                // passes.
                if (fInfo.Length > 10 * 1024 *1024)
                {
                    ConfirmMessageBox.Show("提示", "附件到大小不能超过10M");
                    return;
                }

                try
                {
                    // Upload returns the server-side name, which is kept as FileRteNm. AtchFileNm
                    // keeps only the local file name without its directory.
                    string name = CommonService.Upload("P1030C011", f);
                    Allemex.Communication.VO.P8.A0551E564.FileName fileName = new Allemex.Communication.VO.P8.A0551E564.FileName();
                    fileName.AtchFileNm = System.IO.Path.GetFileName(f);
                    fileName.FileRteNm = name;
                    FileList.Add(fileName);
                    Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "附件提交失败", new ExceptonMessageWindow());
                    // The first failed upload is reported and the remaining selected files are
                    // skipped.
                    break;
                }
            }
        }
    }

   
}
