/*
 * Loads and shows, for one product, each operator's input, check and authorise limits, and lets
 * the user modify or remove one. RetriveProcesAuth cancels any pending load, clears the list and
 * starts a long-running task that calls the auth service. It attaches one continuation for success
 * and one for failure. Each continuation acts only if its task is still the latest one. On
 * success, rows are built off the UI thread and swapped into ProcessOprDataSource on it. Modify
 * and delete both reload the list when they succeed. CstId and PdId must be set before loading.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.Model;
using Velritor.Plugin.Manage.View.ProcessManage;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0541ET64;
using Allemex.Communication.VO.P8.A0541ET67;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Velritor.Plugin.Manage.ViewModel.ProcessManage
{
    public class PdAuthViewModel : ObservableObject
    {
        private IAuthManageBllService authManageBllService;
        /// <summary>
        /// Replaced on every load; CancelRetriveProcesAuth cancels the current one.
        /// </summary>
        private CancellationTokenSource cancellTokenSource;
        /// <summary>
        /// Id of the most recent load task. Continuations compare against it so that results or
        /// errors from superseded loads are ignored.
        /// </summary>
        private int lastedTaskId;
        private int perPageSize = 150;
        /// <summary>
        /// Set to 1 at each load and passed together with perPageSize (150) to RetriveProcess.
        /// Neither value is changed afterwards, so each load makes a single request.
        /// </summary>
        private int currentPageSize = 1;
        private string pdName;
        private bool isBusy;
        private bool isNodata;

        /// <summary>
        /// CstId and PdId are sent with each query. PdId also picks the matching group from the
        /// response and goes into delete requests.
        /// </summary>
        public string CstId { get; set; }
        public string PdId { get; set; }
        public string PdName
        {
            get { return pdName; }
            set { Set(() => PdName, ref pdName, value); }
        }

        private ObservableCollection<Model.ProcessAuthOprModel> processOprDataSource = new ObservableCollection<ProcessAuthOprModel>();
        public ObservableCollection<Model.ProcessAuthOprModel> ProcessOprDataSource
        {
            get { return processOprDataSource; }
            set { Set(() => ProcessOprDataSource, ref processOprDataSource, value); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { Set(() => IsBusy, ref isBusy, value); }
        }
        public bool IsNodata
        {
            get { return isNodata; }
            set { Set(() => IsNodata, ref isNodata, value); }
        }

        public PdAuthViewModel()
        {
            authManageBllService = new AuthManageBllService();
        }

        #region Commands

        private System.Windows.Input.ICommand modifyProcessCommand;
        public System.Windows.Input.ICommand ModifyProcessCommand
        {
            get
            {
                return modifyProcessCommand ?? (modifyProcessCommand = new RelayCommand<string>(this.OnModifyProcessAction));
            }
        }

        private System.Windows.Input.ICommand deleteProcessCommand;
        public System.Windows.Input.ICommand DeleteProcessCommand
        {
            get
            {
                return deleteProcessCommand ?? (deleteProcessCommand = new RelayCommand<ProcessAuthDeleteModel>(this.OnDeleteProcessAction));
            }
        }

        #endregion

        public void CancelRetriveProcesAuth()
        {
            try
            {
                // Acts only while a load is marked busy. The task delegate never checks the token,
                // so cancelling after it starts lets the fetch finish. Its result is then dropped
                // only if a newer load has replaced lastedTaskId.
                if (cancellTokenSource != null && IsBusy)
                {
                    IsBusy = false;
                    cancellTokenSource.Cancel();
                }
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error(ex);
            }
        }

        public void RetriveProcesAuth()
        {
            CancelRetriveProcesAuth();
            IsBusy = true;
            // Cleared immediately so old rows disappear while loading; the whole collection is
            // replaced when the data arrives.
            ProcessOprDataSource.Clear();
            currentPageSize = 1;
            cancellTokenSource = new CancellationTokenSource();
            var task = new Task<List<ProcessPdGrpVO>>(() =>
            {
                ResponseMsgBodyComb respComb = null;
                string trderIduniq = Environments.Instance.CurUser.EmpeIdLandNm;
                // respComb is a local passed by ref and is not used afterwards.
                return authManageBllService.RetriveProcess(CstId, trderIduniq, PdId, currentPageSize, perPageSize, ref respComb);
            }, cancellTokenSource.Token, TaskCreationOptions.LongRunning);
            lastedTaskId = task.Id;
            // Runs on a pool thread. Errors in building the rows are logged rather than shown,
            // leaving the list empty.
            task.ContinueWith(p =>
            {
                if (lastedTaskId == p.Id)
                {
                    try
                    {
                        IsBusy = false;
                        var tmpResult = p.Result;
                        ConvertToDataSource(tmpResult);
                    }
                    catch (Exception ex)
                    {
                        Allemex.Core.Logger.LogHelper.Error(ex);
                    }
                }
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            // Covers both faulted and cancelled tasks. A cancelled task carries no Exception, so
            // ex stays null when this branch handles one.
            task.ContinueWith(p =>
            {
                if (lastedTaskId == p.Id)
                {
                    IsBusy = false;
                    System.Exception ex = null;
                    if (p != null && p.Exception != null)
                    {
                        // Unwraps the AggregateException to its first inner exception so the
                        // message window shows the real cause.
                        ex = p.Exception.InnerExceptions != null ? p.Exception.InnerExceptions.FirstOrDefault() : p.Exception;
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        string exMsg = string.Format("加载{0}的流程授权失败", this.PdName);
                        ExManager.ProcessException(ex, exMsg, new ExceptonMessageWindow());
                    });
                }
            }, TaskContinuationOptions.NotOnRanToCompletion);
            task.Start();
        }


        private void ConvertToDataSource(List<ProcessPdGrpVO> processAuthGrp)
        {
            if (processAuthGrp != null && processAuthGrp.Count > 0)
            {
                // Only the group matching PdId is used. If none matches, firstPdAuth is null and
                // the next line throws; the success continuation catches and logs that.
                var firstPdAuth = processAuthGrp.FirstOrDefault(p => p.PdId == this.PdId);
                List<OprGrpVO> oprGrp = firstPdAuth.OprList;
                if (oprGrp != null && oprGrp.Count > 0)
                {
                    // The rows are built into a fresh collection on the worker thread and assigned
                    // in one step on the UI thread. This avoids changing the bound collection from
                    // a background thread.
                    ObservableCollection<ProcessAuthOprModel> processOprCollection = new ObservableCollection<ProcessAuthOprModel>();
                    foreach (var opr in oprGrp)
                    {
                        ProcessAuthOprModel oprModel = new ProcessAuthOprModel();
                        oprModel.StmAhnId = opr.StmAhnId;
                        oprModel.PdNm = firstPdAuth.PdNm;
                        oprModel.EntpOprId = opr.EntpOprId;
                        oprModel.EntpOprNm = opr.EntpOprNm;
                        oprModel.EmpeIdLandNm = opr.EmpeIdLandNm;
                        // For example, EmpeIdLandNm A01 and EntpOprNm Ops give "A01-Ops".
                        oprModel.TraderAlias = string.Format("{0}-{1}", opr.EmpeIdLandNm, opr.EntpOprNm);
                        this.EnrichProcessLimit(oprModel, opr.LimitGrp);
                        processOprCollection.Add(oprModel);
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ProcessOprDataSource = processOprCollection;
                    });
                }
            }
        }

        /// <summary>
        /// Fills three column groups, each from the first limit whose OprRlId matches that role
        /// code. A column becomes visible only when AprsUnitId is present. An empty ArgNval shows
        /// "不限制" with no unit. Otherwise the formatted amount is shown with the unit name. A
        /// whitespace-only ArgNval passes IsNullOrEmpty but fails IsNullOrWhiteSpace, so neither
        /// branch runs and only the role id is set.
        /// </summary>
        private void EnrichProcessLimit(ProcessAuthOprModel oprModel, List<LimitGrpVO> limitGrp)
        {
            if (limitGrp != null && limitGrp.Count > 0)
            {
                //录入
                var inputLimit = limitGrp.FirstOrDefault(p => p.OprRlId == "1001");
                if (inputLimit != null)
                {
                    oprModel.InputProcessOprRlId = inputLimit.OprRlId;
                    if (string.IsNullOrEmpty(inputLimit.ArgNval) && !string.IsNullOrEmpty(inputLimit.AprsUnitId))
                    {
                        oprModel.InputProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.InputProcessAmout = "不限制";

                    }
                    else if (!string.IsNullOrWhiteSpace(inputLimit.ArgNval) && !string.IsNullOrEmpty(inputLimit.AprsUnitId))
                    {
                        oprModel.InputProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.InputProcessAmout = this.GetArgNvalDesc(inputLimit.ArgNval);
                        // The unit's display name is looked up in parameter set "114486" by the
                        // unit id.
                        oprModel.InputProcessUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114486", inputLimit.AprsUnitId);
                    }
                }

                //复核 
                var checkLimit = limitGrp.FirstOrDefault(p => p.OprRlId == "1002");
                if (checkLimit != null)
                {
                    oprModel.CheckProcessOprRlId = checkLimit.OprRlId;
                    if (string.IsNullOrEmpty(checkLimit.ArgNval) && !string.IsNullOrEmpty(checkLimit.AprsUnitId))
                    {
                        oprModel.CheckProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.CheckProcessAmount = "不限制";
                    }
                    else if (!string.IsNullOrWhiteSpace(checkLimit.ArgNval) && !string.IsNullOrEmpty(checkLimit.AprsUnitId))
                    {
                        oprModel.CheckProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.CheckProcessAmount = this.GetArgNvalDesc(checkLimit.ArgNval);
                        oprModel.CheckProcessUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114486", checkLimit.AprsUnitId);
                    }
                }

                //授权
                var authLimit = limitGrp.FirstOrDefault(p => p.OprRlId == "1003");
                if (authLimit != null)
                {
                    oprModel.AuthProcessOprRlId = authLimit.OprRlId;
                    if (string.IsNullOrEmpty(authLimit.ArgNval) && !string.IsNullOrEmpty(authLimit.AprsUnitId))
                    {
                        oprModel.AuthProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.AuthProcessAmount = "不限制";
                    }
                    else if (!string.IsNullOrWhiteSpace(authLimit.ArgNval) && !string.IsNullOrEmpty(authLimit.AprsUnitId))
                    {
                        oprModel.AuthProcessVisible = System.Windows.Visibility.Visible;
                        oprModel.AuthProcessAmount = this.GetArgNvalDesc(authLimit.ArgNval);
                        oprModel.AuthProcessUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114486", authLimit.AprsUnitId);
                    }
                }
            }
        }

        /// <summary>
        /// The id is handed to ProcessModifyViewModel and the dialog is owned by the main window.
        /// Only a true DialogResult triggers a reload; false or null leaves the list as it is.
        /// </summary>
        private void OnModifyProcessAction(string smtId)
        {
            var win = new ProcessModifyWindow();
            var vm = new ProcessModifyViewModel(smtId);
            win.Owner = System.Windows.Application.Current.MainWindow;
            win.DataContext = vm;
            win.ShowDialog();
            if (win.DialogResult != null && win.DialogResult.Value)
            {
                this.RetriveProcesAuth();
            }
        }

        private void OnDeleteProcessAction(ProcessAuthDeleteModel model)
        {
            // Nothing happens unless the command parameter carries both the row and a role id.
            if (model != null && model.ProcessAuthOprModel != null && !string.IsNullOrEmpty(model.OprRlId))
            {
                var tc_processAuthModel = model.ProcessAuthOprModel;
                // The role's display name for the confirmation text comes from parameter set
                // "300682".
                var limitype = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("300682", model.OprRlId);
                string confirmMsg = string.Format("确认要移除 \"{0}\"产品,{1}-{2}的{3}权限吗?", tc_processAuthModel.PdNm, tc_processAuthModel.EmpeIdLandNm, tc_processAuthModel.EntpOprNm, limitype);
                if (Velritor.Frame.CommonControl.ConfirmMessageBox.ShowConfirm("删除", confirmMsg) == System.Windows.MessageBoxResult.OK)
                {
                    bool isSuc = false;
                    try
                    {
                        RlahrGrpVO rlahr = new RlahrGrpVO();
                        rlahr.PDID = this.PdId;
                        rlahr.EMPEIDLANDNM = tc_processAuthModel.EmpeIdLandNm;
                        rlahr.OprRlID = model.OprRlId;
                        rlahr.AprsUnitID = "110000000001";
                        // The request uses a fixed unit id and manipulation type code, and carries
                        // the product, the row's login name and the role being removed. The
                        // current user's login name goes into LANDNMGRP.
                        rlahr.MnpltTpCd = "03";
                        RequestA0541ET64 request = new RequestA0541ET64();
                        request.CstID = this.CstId;
                        LandNmVo landNm = new LandNmVo() { EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm };
                        request.LANDNMGRP = new List<LandNmVo>() { landNm };
                        request.RLAHRGRP = new List<RlahrGrpVO>() { rlahr };
                        authManageBllService.DeleteProcessAuth(request);
                        isSuc = true;
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "删除交易员授权失败", true);
                    }
                    // The reload runs outside the try and only after the service call returned
                    // without throwing.
                    if (isSuc)
                    {
                        this.RetriveProcesAuth();
                    }
                }
            }
        }

        /// <summary>
        /// Numeric text is shown with group separators and at most three decimals. For example,
        /// "1234567.5" becomes "1,234,567.5" and "1234.56789" becomes "1,234.568" in a culture that
        /// uses comma grouping. Text that yields no decimal is returned unchanged.
        /// </summary>
        private string GetArgNvalDesc(string nval)
        {
            var argNval = nval.ToNullableDecimal();
            if (argNval.HasValue)
            {
                return argNval.Value.ToString("#,##0.###");
            }
            return nval;
        }
    }
}
