/*
 * Lists the current company's templates of one type and lets the user delete one, open its details
 * or pick one. ViewLoaded loads the list into TemplateDataSource with MnpltInd "2". The
 * InitTemplateInfo(string) overload fetches one template's JSON content with MnpltInd "1", and
 * that content feeds both TemplateDetailsViewModel for the details dialog and TemplateContent when
 * a template is checked in. A successful delete reloads the list, and service errors go to
 * ExManager with an error window.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551EA26;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 交易模板查询
    /// </summary>
    public class TradingTemplateViewModel : BaseViewModel
    {
        /// <summary>
        /// Passed to the list request unchanged; the single-template request does not set it.
        /// </summary>
        string TplTp;//模板类型

        private List<TXNTPLVo> templates;
        public List<TXNTPLVo> TemplateDataSource
        {
            get
            {
                return templates;
            }
            set
            {
                Set(() => TemplateDataSource, ref templates, value);
            }
        }
        /// <summary>
        /// Set by OnCheckIn just before the window closes. It stays empty if nothing was checked in
        /// or the fetch failed.
        /// </summary>
        public string TemplateContent = "";
        private TXNTPLVo selTemplate;

        /// <summary>
        /// Reading never returns null, because an empty TXNTPLVo is created on the first read. The
        /// setter stores a value only when the field is already non-null, so an assignment made
        /// before any read is dropped.
        /// </summary>
        public TXNTPLVo SelTemplate
        {
            get
            {
                if (selTemplate == null)
                {
                    selTemplate = new TXNTPLVo();
                }
                return selTemplate;
            }
            set
            {
                if (selTemplate != null)
                {
                    Set(() => SelTemplate, ref selTemplate, value);
                }
            }

        }

        private ITemplateBllService templateService;

        /// <summary>
        /// Created on first use and then reused for every call.
        /// </summary>
        public ITemplateBllService TemplateService
        {
            get
            {
                if (templateService == null)
                {
                    templateService = new TemplateBllService();
                }
                return templateService;
            }
        }

        public TradingTemplateViewModel(string tplTp)
        {
            TplTp = tplTp;
        }

        #region 初始化查询模板查询数据
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {

                InitTemplateInfo();

            });
        }
        private void InitTemplateInfo()
        {
            RequestA0551EA26 request = new RequestA0551EA26();
            request.MnpltInd = "2";
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.TplTp = TplTp;
            // An empty ID with MnpltInd "2" requests the whole list for the company and type.
            request.TxnTplID = "";
            try
            {
                List<TXNTPLVo> result = TemplateService.LoadA0551EA26(request);

                TemplateDataSource = result ;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA26", new ExceptonMessageWindow());
            }
        }
        #endregion

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }
        private ICommand openDetailsCommand;
        public ICommand OpenDetailsCommand
        {
            get
            {
                return openDetailsCommand ?? (openDetailsCommand = new RelayCommand<string>(OnOpenDetails));
            }
        }
        private ICommand checkInCommand;
        public ICommand CheckInCommand
        {
            get
            {
                return checkInCommand ?? (checkInCommand = new RelayCommand(OnCheckIn));
            }
        }

        private ICommand delCommand;
        public ICommand DelCommand
        {
            get
            {
                return delCommand ?? (delCommand = new RelayCommand(OnDelTemplate));
            }
        }

        private void OnDelTemplate()
        {
            try
            {
                if (TemplateService.DeleteTemplate(SelTemplate.TxnTplID, Environments.Instance.CurCompany.CompanyId))
                {
                    ConfirmMessageBox.Show("删除模板成功！");
                    // After a successful delete the whole list is fetched again from the service
                    // instead of the row being removed locally.
                    InitTemplateInfo();
                }
                else
                {
                    ConfirmMessageBox.Show("删除模板失败！");
                }
            }
            catch(Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA25", new ExceptonMessageWindow());
            }            
        }
        private void OnCheckIn()
        {
            // Guards against a selection that has no ID, such as an entry whose TxnTplID was never
            // set.
            if (SelTemplate.TxnTplID == null)
            {
                ConfirmMessageBox.Show("未选中模板！");
                return;
            }
            TemplateContent = InitTemplateInfo(SelTemplate.TxnTplID);
            OnCloseAction();

        }

        /// <summary>
        /// 查看详情
        /// </summary>
        /// <param name="txnTplId"></param>
        private void OnOpenDetails(string txnTplId)
        {
            if (!string.IsNullOrWhiteSpace(txnTplId))
            {
                // The details view model receives the fetched JSON content, not the ID. An empty
                // result from a failed fetch makes that view skip loading.
                TemplateDetailsViewModel tempModel = new TemplateDetailsViewModel(InitTemplateInfo(txnTplId));
                TemplateDetailsWindow window = new TemplateDetailsWindow
                {
                    DataContext = tempModel
                };
                // ShowDialog blocks until the details window closes.
                window.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the TplCntnt of the first group entry. An empty group makes the indexer throw,
        /// which, like any service error, is reported and leaves the result as an empty string.
        /// </summary>
        private string InitTemplateInfo(string txnTplID)
        {
            RequestA0551EA26 request = new RequestA0551EA26();
            request.MnpltInd = "1";
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.TxnTplID = txnTplID;
            string result = "";
            try
            {
                result = TemplateService.LoadTemplatedDetail(request).TXNTPLGUP[0].TplCntnt;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551EA26", new ExceptonMessageWindow());                
            }
            return result;
        }

        private void OnCloseAction()
        {
            if (this.Window != null)
            {
                Window.Close();
            }
        }
    }

    /// <summary>
    /// Plain holder for an ID, a name and an explanation, with no logic of its own.
    /// </summary>
    public class Template
    {
        public string TemplateId { get; set; }
        public string TemplateName { get; set; }
        public string TemplateExplain { get; set; }
    }
}
