/*
 * Shows the details of one authenticity-quota application and lets the user attach supporting
 * files to it. The constructor stores the application ID and a currency label. ViewLoaded then
 * queries the service, maps the response into ApplyInfo and builds one UI control per existing
 * attachment. FileList and UpLoadedCtrlList are kept in step by position, with null in FileList
 * where a control has no file details, so one index names the same attachment in both. Each
 * accepted new file rebuilds a full submission request from ApplyInfo plus the non-null FileList
 * entries and sends it through the service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.View.AuthenticityQuota;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551E564;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System.IO;
using Allemex.Communication.VO.P8.A0551E568;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 真实性额度详情
    /// </summary>
    public class AuthenticityQuotaDetailViewModel : BasePanelItemViewModel
    {
        //服务
        private IAuthenticityQuotaBllService authenticityQuotaBllService;

        /// <summary>
        /// Set once by the constructor; used as the application ID in the query, copied into
        /// ApplyNo, and sent as FxTnRsrvtnBsnID in every submission.
        /// </summary>
        private string applyId = null;
        private AuthenticityQuotaEntity applyInfo = null;
        /// <summary>
        /// Display value from the caller, copied into CcyCdVal instead of being looked up from the
        /// response's currency code.
        /// </summary>
        private string ccyVal;

        /// <summary>
        /// One dialog instance is reused for every browse; its directory, filter and multiselect
        /// settings are reapplied on each call.
        /// </summary>
        private Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

        /// <summary>
        /// One control per attachment, in the same order as FileList, so position i in each list
        /// refers to the same attachment.
        /// </summary>
        private ObservableCollection<UpLoadFileControl> upLoadedCtrlList = new ObservableCollection<UpLoadFileControl>();
        /// <summary>
        /// Starts at "1" so the add-file control is shown; it is set to "0" once any attachment is
        /// listed.
        /// </summary>
        private string upLoadCtrlShow = "1";
        /// <summary>
        /// File details parallel to UpLoadedCtrlList; entries may be null and are filtered out
        /// before sending. Its Count supplies each new control's index and is what OnUpLoad checks
        /// against the limit of 10.
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0551E564.FileName> FileList = new List<Allemex.Communication.VO.P8.A0551E564.FileName>();



        public AuthenticityQuotaEntity ApplyInfo
        {
            get { return applyInfo; }
            // Set raises a property change notification, so the bound view refreshes when a new
            // entity is assigned.
            set { Set(() => ApplyInfo, ref applyInfo, value); }
        }

        public string CcyVal
        {
            get { return ccyVal; }
            set { Set(() => CcyVal, ref ccyVal, value); }
        }

        public ICommand UpLoadCommand
        {
            // Each command is created on first read and cached in its backing field, so the view
            // always gets the same instance.
            get { return upLoadCommand ?? (upLoadCommand = new RelayCommand(OnUpLoad)); }
        }

        public ICommand PrintCommand
        {
            get { return printCommand ?? (printCommand = new RelayCommand(OnPrint)); }
        }

        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnClose)); }
        }

        private ICommand upLoadCommand;
        private ICommand printCommand;
        private ICommand closeCommand;
        /// <summary>
        /// 附件实例集合
        /// </summary>
        public ObservableCollection<UpLoadFileControl> UpLoadedCtrlList
        {
            get { return upLoadedCtrlList; }
            set { Set(() => UpLoadedCtrlList, ref upLoadedCtrlList, value); }
        }

        /// <summary>
        /// 附件上传控件显示标志：0：不显示；1：显示
        /// </summary>
        public string UpLoadCtrlShow
        {
            get { return upLoadCtrlShow; }
            set { Set(() => UpLoadCtrlShow, ref upLoadCtrlShow, value); }
        }

        /// <summary>
        /// Does no I/O; the query waits until ViewLoaded. FlowType and SubFlowType mark this panel
        /// as the detail step of the real-authenticity-apply flow.
        /// </summary>
        public AuthenticityQuotaDetailViewModel(string applyId, string ccyVal)
        {
            this.applyId = applyId;
            this.ccyVal = ccyVal;
            authenticityQuotaBllService = new AuthenticityQuotaBllService();

            this.FlowType = FlowType.RealAuthenticityApply;
            this.SubFlowType = "Detail";
        }
        /// <summary>
        /// Number of attachments already on the application when loaded; it stays 0 when the query
        /// yields no GROUP.
        /// </summary>
        int ApplyInfoGpCount = 0;
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                // LoadApplyInfo handles its own exceptions, so execution continues here even when
                // the query fails, and the null checks below decide whether any controls are
                // built.
                LoadApplyInfo();

                if (ApplyInfo != null && ApplyInfo.GROUP != null && ApplyInfo.GROUP.Count > 0)
                {
                    ApplyInfoGpCount = ApplyInfo.GROUP.Count; 
                    if (ApplyInfoGpCount > 0)
                    {
                        // Existing attachments replace the add-file control.
                        UpLoadCtrlShow = "0";
                    }

                    foreach (Allemex.Communication.VO.P8.A0551E568.AttachFile file in ApplyInfo.GROUP)
                    {
                        UpLoadFileControl f = new UpLoadFileControl();
                        // The index is FileList.Count taken before this file's own entry is added,
                        // so the first file gets 0 and the next 1, matching its FileList position.
                        // Existing files pass "1" where BrowseFile passes "0".
                        UpLoadFileViewModel fileModel = new UpLoadFileViewModel(file.AtchFileNm, FileList.Count(), "1");
                        f.DataContext = fileModel;
                        UpLoadedCtrlList.Add(f);

                        // The queried attachment is copied into the submission's FileName type so
                        // the same list can be resent by later uploads.
                        Allemex.Communication.VO.P8.A0551E564.FileName fn = new Allemex.Communication.VO.P8.A0551E564.FileName();
                        fn.AtchFileNm = file.AtchFileNm;
                        fn.FileRteNm = file.FileRteNm;
                        FileList.Add(fn);
                    }
                }
            }
            );
        }

        #region 请求
        /// <summary>
        /// 真实性查询
        /// </summary>
        private void LoadApplyInfo()
        {
            // The query is keyed by the current company's ID and the application ID.
            RequestA0551E568 reqData = new RequestA0551E568();
            reqData.CstID = Environments.Instance.CurCompany.CompanyId;
            reqData.FxTnRsrvtnBsnID = applyId;

            try
            {
                // Any exception from the service call or from mapping is shown through ExManager,
                // and the method returns normally.
                FxtnAthLmtMgt applyResut = authenticityQuotaBllService.GetApplyInfo(reqData);
                LoadApplyEntity(applyResut);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "真实性额度详情查询失败", new ExceptonMessageWindow());
            }
        }

        private void LoadApplyEntity(FxtnAthLmtMgt data)
        {
            ApplyInfo = new AuthenticityQuotaEntity();

            ApplyInfo.ApplyNo = applyId;
            ApplyInfo.ApplyDt = data.TxnDt;
            ApplyInfo.ApplyStCd = data.FrCltFxTnArAdtStCd;
            // The status name is looked up in the parameter table using a fixed source entity ID
            // and the raw status code.
            ApplyInfo.ApplyStatus = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("709601", data.FrCltFxTnArAdtStCd);
            ApplyInfo.FndsCharCd = data.FrCltFxTnFndsCharCd;
            // Any code other than "01", including null or empty, gets the capital-account label;
            // the business type below follows the same rule with its sale label.
            ApplyInfo.FndsCharCdVal = "01".Equals(data.FrCltFxTnFndsCharCd) ? "经常项目" : "资本项目";
            ApplyInfo.BsnTpCd = data.FnMktBsnTpCd;
            ApplyInfo.BsnTpVal = "01".Equals(data.FnMktBsnTpCd) ? "结汇" : "售汇";
            ApplyInfo.CcyCd = data.FrCltFxTnDocCcyCd;
            ApplyInfo.CcyCdVal = ccyVal;
            ApplyInfo.ApplyMony = data.FrCltFxTnDocAmt;
            ApplyInfo.UsdLmt = data.FrCltFxTnAvlAEgUSDLmt;
            ApplyInfo.Balance = data.FrCltFxTnBuyExgBal;
            ApplyInfo.TxnID = data.SAFETxnID;
            // The subject and body codes are kept apart; GetRequestA0551E564 sends each back in
            // its own field.
            ApplyInfo.SbjCharCd = data.StatCdNmSbjCharCd;
            ApplyInfo.SBdyCharCd = data.StatCdNmSBdyCharCd;
            ApplyInfo.Ccy1AccNo = data.FrCltFxTnCcy1AccNo;
            ApplyInfo.CtrNo = data.ChnlRsrvtnCtrNo;
            ApplyInfo.BsnID = data.EBnkgSetlBsnID;
            ApplyInfo.CODt = data.CstAplyBuyExgCODt;
            ApplyInfo.ExstUseCd = data.SAFEExStUseCd;
            ApplyInfo.ExstUseVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", data.SAFEExStUseCd);
            ApplyInfo.ExstUseDesc = data.ExStDtlUseDsc;
            ApplyInfo.Rmrk = data.Rmrk;
            // These existing attachments are what ViewLoaded turns into controls and FileList
            // entries.
            ApplyInfo.GROUP = data.GROUP;
        }

        /// <summary>
        /// 附件补充复核
        /// </summary>
        private void UpLoad()
        {
            // Opens a modal browse window bound to ApplyInfo; ShowDialog blocks until it closes,
            // after which the window model's FileList is read.
            FileBrowseWindow upLoadView = new FileBrowseWindow();
            upLoadView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            FileBrowseViewModel upLoadModel = new FileBrowseViewModel(ApplyInfo);
            upLoadView.DataContext = upLoadModel;
            upLoadView.ShowDialog();

            // Nothing is sent when the window returns no files.
            if (upLoadModel.FileList != null && upLoadModel.FileList.Count > 0)
            {
                try
                {
                    // The request is built with this view model's FileList, which is then replaced
                    // by the files chosen in the window.
                    RequestA0551E564 reqData = GetRequestA0551E564();
                    reqData.FxTnRsrvtnBsnID = applyId;
                    reqData.FileNmList = upLoadModel.FileList;

                    ResponseA0551E564 response = authenticityQuotaBllService.AuthenticityApply(reqData);
                    // A success message appears only when the response carries an ID; a null ID
                    // shows nothing.
                    if (response.FxTnRsrvtnBsnID != null)
                    {
                        ConfirmMessageBox.Show("提示", "附件上传成功");
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "附件提交失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Builds a submission from the loaded ApplyInfo, so ApplyInfo must be set first. AplyDt is
        /// today's local date as eight digits: year, month, day.
        /// </summary>
        private RequestA0551E564 GetRequestA0551E564()
        {
            RequestA0551E564 requestData = new RequestA0551E564();

            requestData.CstID = Environments.Instance.CurCompany.CompanyId;
            requestData.AplyDt = DateTime.Now.ToString("yyyyMMdd");
            requestData.FrCltFxTnFndsCharCd = ApplyInfo.FndsCharCd;
            requestData.FnMktBsnTpCd = ApplyInfo.BsnTpCd;
            requestData.FrCltFxTnDocCcyCd = ApplyInfo.CcyCd;
            requestData.FrCltFxTnDocAmt = ApplyInfo.ApplyMony;
            requestData.FrCltFxTnCcy1AccNo = ApplyInfo.Ccy1AccNo;
            requestData.ChnlRsrvtnCtrNo = ApplyInfo.CtrNo;
            requestData.SAFETxnID = ApplyInfo.TxnID;
            requestData.StatCdNmSbjCharCd = ApplyInfo.SbjCharCd;
            requestData.StatCdNmSBdyCharCd = ApplyInfo.SBdyCharCd;
            requestData.SAFEExStUseCd = ApplyInfo.ExstUseCd;
            requestData.ExStDtlUseDsc = ApplyInfo.ExstUseDesc;
            requestData.EBnkgSetlBsnID = ApplyInfo.BsnID;
            requestData.Rmrk = ApplyInfo.Rmrk;

            // Null placeholders are dropped: FileList [a, null, b] sends [a, b].
            requestData.FileNmList = FileList.Where(n => n != null).ToList();//要提交的文件信息

            return requestData;
        }
        #endregion

        private void OnPrint()
        {

        }

        private void OnClose()
        {
            // Closes the window hosting this panel.
            Window.Close();
        }

        #region 附件
        /// <summary>
        /// 附件上传
        /// </summary>
        private void OnUpLoad()
        {
            // The count includes files loaded from the application and null placeholders, so with
            // 10 entries of any kind no dialog opens.
            if (FileList.Count < 10)
            {
                BrowseFile();
            }
            else
            {
                ConfirmMessageBox.Show("提示", "附件文件个数不能超过10个！");
            }
        }


        /// <summary>
        /// 浏览文件
        /// </summary>
        private void BrowseFile()
        {
            // The dialog starts in the Downloads folder under the user profile.
            string defaultPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "Downloads");

            dialog.InitialDirectory = defaultPath;
            // Each description|pattern pair is one filter choice, so only one extension is listed
            // at a time, PDF first.
            dialog.Filter = "(*.pdf)|*.pdf|(*.jpg)|*.jpg|(*.jpeg)|*.jpeg|(*.doc)|*.doc|(*.docx)|*.docx";
            dialog.Multiselect = true;
            bool? result = dialog.ShowDialog();

            if (result.HasValue && result.Value)
            {
                // Multiselect is on, but only the last name in FileNames is used.
                string filePath = dialog.FileNames[dialog.FileNames.Length - 1];
                if (!System.IO.File.Exists(filePath))
                {
                    ConfirmMessageBox.Show("选择导入的文件不存在！");
                    return;
                }

                UpLoadFileControl upLoadFile = new UpLoadFileControl();
                // The index is FileList.Count, the position that this file's FileList entry, or
                // its null placeholder, is about to take.
                UpLoadFileViewModel upLoadFileModel = new UpLoadFileViewModel(filePath, FileList.Count(), "0");
                upLoadFile.DataContext = upLoadFileModel;
                UpLoadedCtrlList.Add(upLoadFile);
                // Hidden after any file is added, whichever branch follows.
                UpLoadCtrlShow = "0";//隐藏上传按钮的显示
                // Only a model whose UpLoadFlag is "0" contributes FileDetailInfo and triggers a
                // submission; any other flag adds a null placeholder.
                if (upLoadFileModel.UpLoadFlag == "0")
                {
                    FileList.Add(upLoadFileModel.FileDetailInfo);

                    if (FileList != null && FileList.Count>0)
                    {
                        try
                        {
                            // Inside the try, so a detail query that failed on load (ApplyInfo
                            // null) is reported as a failed submit.
                            RequestA0551E564 reqData = GetRequestA0551E564();
                            reqData.FxTnRsrvtnBsnID = applyId;
                            // Null placeholders from an earlier failed load are left out, as in
                            // GetRequestA0551E564; only the real entries are sent.
                            reqData.FileNmList = FileList.Where(n => n != null).ToList();

                            // Each accepted file resubmits the whole list of non-null attachments,
                            // not only the new one.
                            ResponseA0551E564 response = authenticityQuotaBllService.AuthenticityApply(reqData);
                            if (response.FxTnRsrvtnBsnID != null)
                            {
                                ConfirmMessageBox.Show("提示", "附件上传成功");
                            }
                        }
                        catch (Exception ex)
                        {
                            ExManager.ProcessException(ex, "附件提交失败", new ExceptonMessageWindow());
                        }
                    }
                }
                else//"1"
                {
                    // Keeps positions aligned: after one good and one placeholder file, controls
                    // [c0, c1] match FileList [f0, null].
                    FileList.Add(null);//保持附件UI内容与附件信息列表结构的对应
                }

            }
        }

        /// <summary>
        /// operateType "0" replaces the file details at index; "1" removes the attachment at index
        /// from both lists and shifts the LocationIndex of later controls down. Other values do
        /// nothing.
        /// </summary>
        private void FileCtrlDeleteReUpLoad(Allemex.Communication.VO.P8.A0551E564.FileName FileDetailInfo,int index, string operateType)
        { 
            if(operateType == "0")
            {
                // Index must lie within FileList; this branch does no range check and is outside
                // any try.
                FileList[index] = FileDetailInfo;

            }else if(operateType == "1")
            {
                try
                {
                    //改变UpLoadedCtrlList中的LocationIndex
                    foreach (UpLoadFileControl ctrl in UpLoadedCtrlList)
                    {
                        UpLoadFileViewModel file = ctrl.DataContext as UpLoadFileViewModel;
                        if (file != null)
                        {
                            // Example: removing index 1 from controls indexed 0, 1 and 2 turns 2
                            // into 1; the control at index 1 is then removed below.
                            if (file.LocationIndex > index && file.LocationIndex < UpLoadedCtrlList.Count())
                            {
                                file.LocationIndex--;
                            }
                        }
                    }

                    //将该index的FileList,以及UpLoadedCtrlList中元素删除，index往前移一位
                    if(index>=0 && index < FileList.Count())
                    {
                        // Both lists are cut at the same index, which depends on their positions
                        // being aligned.
                        FileList.RemoveAt(index);
                        UpLoadedCtrlList.RemoveAt(index);
                    }

                    //若是空，显示add按钮
                    if(UpLoadedCtrlList.Count() == 0)
                    {
                        // The add-file control returns once the last attachment is removed.
                        UpLoadCtrlShow = "1";
                    }

                }catch(Exception)
                {
                    
                }

            }
        }
        #endregion
    }
}
