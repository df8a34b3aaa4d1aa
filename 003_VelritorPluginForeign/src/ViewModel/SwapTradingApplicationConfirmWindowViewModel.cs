/*
 * Backs a swap trading application confirmation dialog whose auto-properties hold the near-end and
 * far-end values to display, while Request holds what is actually submitted. Cancel closes the
 * window. Confirm blocks the confirm command, sends Request to the swap trading service on a
 * background thread, and shows a success box with the returned application ID when the result list
 * is non-empty. If the user presses OK, the dialog closes with DialogResult true. Request must be
 * assigned before confirming, because it is passed as is to the service call.
 */
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P8.A0551E621;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 掉期交易申请确认窗口ViewModel类
    /// </summary>
    public class SwapTradingApplicationConfirmWindowViewModel : SwapTradingBaseViewModel
    {
        /// <summary>
        /// 本方币种货币对名称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get;
            set;
        }

        /// <summary>
        /// 买卖方向，标识本方相对于银行的买卖
        /// </summary>
        public string FnMkTnDrc
        {
            get;
            set;
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime TxnDt
        {
            get;
            set;
        }

        /// <summary>
        /// 近端交割日期
        /// </summary>
        public DateTime? NrEndDlvDt
        {
            get;
            set;
        }

        /// <summary>
        /// 远端交割日期
        /// </summary>
        public DateTime? DstlDlvDt
        {
            get;
            set;
        }

        /// <summary>
        /// 近端交易价格
        /// </summary>
        public decimal? FrCltFxTnCcy1Amt
        {
            get;
            set;
        }

        /// <summary>
        /// 远端交易价格
        /// </summary>
        public decimal? FrCltFxTnCcy2Amt
        {
            get;
            set;
        }

        /// <summary>
        /// 近端本方币种账户账号
        /// </summary>
        public string FrCltFxTnCcy1AccNo
        {
            get;
            set;
        }

        /// <summary>
        /// 远端本方币种账户账号
        /// </summary>
        public string FrCltFxTnCcy2AccNo
        {
            get;
            set;
        }

        /// <summary>
        /// 近端外币账号
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo
        {
            get;
            set;
        }

        /// <summary>
        /// 远端外币账号
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo
        {
            get;
            set;
        }

        /// <summary>
        /// 近端交易截止时间
        /// </summary>
        public string NrEndTxnDdln
        {
            get;
            set;
        }

        /// <summary>
        /// 远端交易截止时间
        /// </summary>
        public string DstlTxnDdln
        {
            get;
            set;
        }

        /// <summary>
        /// 请求体
        /// </summary>
        public RequestA0551E621 Request
        {
            get;
            set;
        }

        /// <summary>
        /// Read by ConfirmCommand's can-execute predicate; it is false while a submission is in
        /// flight, so repeat submissions are refused.
        /// </summary>
        private bool canExecute = true;

        /// <summary>
        /// 取消命令
        /// </summary>
        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command
                // instance.
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        /// <summary>
        /// 确定命令
        /// </summary>
        private ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                // Cached in the same way; the predicate reads canExecute each time it is queried
                // rather than capturing its value.
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction
                    , () =>
                    {
                        return canExecute;
                    }));
            }
        }

        /// <summary>
        /// 取消命令触发操作
        /// </summary>
        private void OnCancelAction()
        {
            // Closes without setting DialogResult, unlike the success path in Confirm.
            Window.Close();
        }

        /// <summary>
        /// 确定命令触发操作
        /// </summary>
        private void OnConfirmAction()
        {
            Confirm();
        }


        /// <summary>
        /// 申请确认
        /// </summary>
        private async void Confirm()
        {
            try
            {
                // Cleared before the await so that a second click during the service call is
                // refused.
                canExecute = false;
                // Stays null if the service throws, which skips the success path below.
                List<OutlistVO> outlist = null;
                await Task.Run(() =>
                {
                    try
                    {
                        /*
                         * 调用掉期申请服务
                         */
                        outlist = swapTradingBllService.QueryA0551E621(Request);
                    }
                    catch (Exception e)
                    {
                        // A service exception is caught inside the task and handled on the UI
                        // thread, because the error window is a UI element; the outer catch
                        // therefore only sees failures outside the background call.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(e, "掉期申请失败", new ExceptonMessageWindow());
                        });
                    }
                });
                // A null or empty result shows nothing and leaves the window open, so the user can
                // retry.
                if (outlist != null && outlist.Count > 0)
                {
                    /*
                     * 参数集合，构造弹出窗口用
                     */
                    Dictionary<string, String> parameters = new Dictionary<string, string>();
                    // Only the first entry's application ID is shown, even if several entries are
                    // returned.
                    parameters.Add("业务编号：", outlist[0].FrCltFxTnAplyID);
                    if (ConfirmMessageBox.ShowAttach("尊敬的客户", "您的掉期交易申请提交成功！请等待银行后台审核！", parameters) == System.Windows.MessageBoxResult.OK)
                    {
                        // DialogResult is set only while the window is still loaded; if it was
                        // closed during the wait, this step is skipped.
                        if (Window?.IsLoaded == true)
                        {
                            Window.DialogResult = true;
                        }
                    }
                }
                // Even on this early return, the finally block still runs and re-enables the
                // command.
                return;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "掉期申请失败", new ExceptonMessageWindow());
            }
            finally
            {
                // Runs on success, empty result and exception alike, so the confirm command is
                // never left disabled.
                canExecute = true;
            }
        }
    }
}
