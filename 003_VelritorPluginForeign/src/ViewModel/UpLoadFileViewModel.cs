/*
 * Holds one attachment entry: its path, a readable size and the upload result. When the
 * constructor gets flag "0", the file is sized at once and, unless it exceeds 20 MB, uploaded
 * through CommonService.Upload, with its file name and the returned path kept in FileDetailInfo.
 * UpLoadFlag "1" together with ErrorTip marks an oversized file or a failed upload. The delete and
 * re-upload commands report the entry to the owner through FileDeleteReUpLoad, passing
 * FileDetailInfo and LocationIndex with operation type "1" or "0".
 */
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P8.A0551E564;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class UpLoadFileViewModel : BaseViewModel
    {
        #region 属性

        /// <summary>
        /// Null after a failed upload, and an empty FileName when the file was too large to send.
        /// </summary>
        public FileName FileDetailInfo { get; set; }

        private string fileName;
        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                Set(() => FileName, ref fileName, value);
            }
        }

        private string fileLength;
        public string FileLength
        {
            get
            {
                return fileLength;
            }

            set
            {
                Set(() => FileLength, ref fileLength, value);
            }
        }

        private string newAdd;
        public string NewAdd
        {
            get
            {
                return newAdd;
            }

            set
            {
                Set(() => NewAdd, ref newAdd, value);
            }
        }

        /// <summary>
        /// "0" means no problem. GetFileSize resets it to "0" on every call, and the size check or
        /// a failed upload sets it to "1".
        /// </summary>
        private string upLoadFlag = "0";
        public string UpLoadFlag
        {
            get
            {
                return upLoadFlag;
            }

            set
            {
                Set(() => UpLoadFlag, ref upLoadFlag, value);
            }
        }

        Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

        private int locationIndex;
        public int LocationIndex
        {
            get
            {
                return locationIndex;
            }

            set
            {
                Set(() => LocationIndex, ref locationIndex, value);
            }
        }

        private string errorTip = "附件提交失败";
        public string ErrorTip
        {
            get
            {
                return errorTip;
            }

            set
            {
                Set(() => ErrorTip, ref errorTip, value);
            }
        }

        #endregion

        #region 命令

        ICommand deleteCommand;
        public ICommand DeleteCommand => deleteCommand ?? (deleteCommand = new RelayCommand(OnDeleteCAction));


        ICommand reUpLoadCommand;
        public ICommand ReUpLoadCommand => reUpLoadCommand ?? (reUpLoadCommand = new RelayCommand(OnReUpLoadAction));

        #endregion

        #region 事件

        public delegate void DeleteUpdataFile(FileName FileDetailInfo, int index, string operateType);

        public event DeleteUpdataFile FileDeleteReUpLoad;
        #endregion

        /// <summary>
        /// For any NewAddFlag other than "0", only the name and index are stored. No size is
        /// computed, nothing is uploaded, FileDetailInfo stays null and the delete command does
        /// nothing.
        /// </summary>
        public UpLoadFileViewModel(string sFullName, int hasIndex, string NewAddFlag = "0")
        {
            NewAdd = NewAddFlag;
            LocationIndex = hasIndex;

            FileName = sFullName;
            if (NewAddFlag == "0")
            {
                FileLength = GetFileSize(sFullName);
                FileDetailInfo = new FileName();

                // GetFileSize has just reset UpLoadFlag, so at this point only a file over the
                // size limit blocks the upload.
                if (UpLoadFlag != "1")
                {
                    UpLoadedFile(sFullName);
                }
            }

        }

        /// <summary>
        /// Returns the size with two decimals and a unit chosen by range, or "" when the file does
        /// not exist. Example: 1536 bytes gives 1536 / 1024 = 1.50, shown as "1.50K", and 500 bytes
        /// gives "500.00Byte".
        /// </summary>
        private string GetFileSize(string sFullName)
        {
            decimal iLength = new decimal();
            string sSize = "0";
            UpLoadFlag = "0";
            if (System.IO.File.Exists(sFullName))
            {
                iLength = new System.IO.FileInfo(sFullName).Length;
                // The limit is 20 * 1024 * 1024 = 20,971,520 bytes. A larger file is flagged, but
                // its size string is still built and returned.
                if (iLength > 20 * 1024 * 1024)
                {
                    UpLoadFlag = "1";

                    ErrorTip = "附件大小超限";
                }
                if (iLength < 1024)
                {
                    sSize = iLength.ToString("F2") + "Byte";
                }
                else if (iLength >= 1024 && iLength < 1024 * 1024)
                {
                    sSize = (iLength / 1024).ToString("F2") + "K";
                }
                else if (iLength >= 1024 * 1024 && iLength < 1024 * 1024 * 1024)
                {
                    sSize = (iLength / 1024 / 1024).ToString("F2") + "M";
                }
                else if (iLength >= 1024 * 1024 * 1024)
                {
                    sSize = (iLength / 1024 / 1024 / 1024).ToString("F2") + "G";
                }
            }
            else
            {
                sSize = "";
            }
            return sSize;
        }

        private void OnDeleteCAction()
        {
            if (NewAdd == "0")
            {
                FileDeleteReUpLoad?.Invoke(FileDetailInfo, LocationIndex, "1");
            }
        }

        /// <summary>
        /// The event is raised after browsing even if the dialog was cancelled, and in that case
        /// the previous FileDetailInfo is passed again.
        /// </summary>
        private void OnReUpLoadAction()
        {
            BrowseFile();

            FileDeleteReUpLoad?.Invoke(FileDetailInfo, LocationIndex, "0");
        }

        private void BrowseFile()
        {
            string strInput = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),"Downloads");
            dialog.InitialDirectory = strInput;

            // Only PDF, JPEG and Word files are offered for selection.
            dialog.Filter = "(*.pdf)|*.pdf|(*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.doc)|*.doc|(*.docx)|*.docx";

            dialog.Multiselect = true;

            bool? dResult = dialog.ShowDialog();

            if (dResult != null && (bool)dResult)
            {
                // Several files can be picked, but only the last entry in FileNames is used.
                string strFileName = dialog.FileNames[dialog.FileNames.Length - 1];

                if (!System.IO.File.Exists(strFileName))
                {
                    ConfirmMessageBox.Show("选择导入的文件不存在！");
                    return;
                }
                FileName = strFileName;
                FileLength = GetFileSize(strFileName);
                // Reset so that an oversized replacement does not keep the previous upload's name
                // and path.
                FileDetailInfo = new FileName();

                if (UpLoadFlag != "1")
                {
                    UpLoadedFile(strFileName);
                }
            }
        }

        private void UpLoadedFile(string sFullName)
        {
            try
            {
                FileDetailInfo = new FileName();
                // The path returned by the upload service is kept as the stored location of the
                // file.
                string strFileRtNm = Allemex.Common.Service.CommonService.Upload("P1030C011", sFullName);

                FileDetailInfo.AtchFileNm = System.IO.Path.GetFileName(sFullName);  //文件名称
                FileDetailInfo.FileRteNm = strFileRtNm; //文件保存路径
            }
            catch (Exception ex)
            {
                // Marks the entry as failed and sets FileDetailInfo to null, so a later delete or
                // re-upload event passes null to the owner.
                UpLoadFlag = "1";
                FileDetailInfo = null;
                ErrorTip = "附件提交失败";

                Allemex.Core.Ex.ExManager.ProcessException(ex, "附件提交失败", new ExceptonMessageWindow());
            }

        }

    }



}
