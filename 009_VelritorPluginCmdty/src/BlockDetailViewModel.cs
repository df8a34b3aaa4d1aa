/*
 * Backs a detail dialog for one current commodity order: it shows the order's contract, currency
 * and unit labels, and lets the user edit its remark, change, withdraw or copy it. The constructor
 * fills the display properties from the order and its contract, and four lazily built commands run
 * the actions. Remark updates and withdrawals go through the shared mService instance, with
 * company and trader IDs taken from Environments. Each action that succeeds sets
 * Window.DialogResult to true, ending this dialog, while a cancelled or failed child dialog leaves
 * it open.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using Allemex.Communication.VO.P8.A0551C574;
using Allemex.Communication.VO.P8.A0551C524;

namespace Velritor.Plugin.Cmdty
{
    public class BlockDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Created with the view model, so each dialog talks to its own service instance for both
        /// the remark update and the withdrawal.
        /// </summary>
        ICurrentEntrustService mService = new CurrentEntrustBllService();

        /// <summary>
        /// selectItem is dereferenced directly for Rmrk and CmdtyArID, so it must be non-null,
        /// while con may be null and then only the order's own fields are used.
        /// </summary>
        public BlockDetailViewModel(CurrentEntrust selectItem, ContractInfo con, bool cancleOrderIsEnable, bool changeOrderIsEnable)
        {
            SelectCurrentEntrustItem = selectItem;

            // BIOInd "0" gives CNY-CNY and any other value gives USD-USD, while a missing contract
            // leaves the currency empty.
            CcyCd = con == null ? "" : con.BIOInd == "0" ? "CNY-CNY" : "USD-USD";
            // Copying the remark lets OnSubmitAction detect an edit by comparing the bound text
            // with the order's stored remark.
            Rmrk = SelectCurrentEntrustItem.Rmrk;

            BtnCancleOrderIsEnable = cancleOrderIsEnable;
            BtnChangeOrderIsEnable = changeOrderIsEnable;


            if (con != null)
            {
                VarietyName = con.VrtyNm;
                ArNm = con.ArNm;
                // For BIOInd "1" the price unit field holds several codes joined by ';'. The first
                // code's name is used unless it is a 元-based name that is neither 美元 nor 欧元, in
                // which case the second code's name is used. With "a;b", if "a" resolves to such a
                // 元 name, "b" is looked up instead.
                if (con.BIOInd == "1")
                {
                    string[] arr = con.PrcUnCd.Split(';');
                    WightUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", arr[0]);
                    if (WightUnit.Contains("元") && !WightUnit.Contains("美元") && !WightUnit.Contains("欧元"))
                    {
                        WightUnit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", arr[1]);
                    }
                }
                else
                {
                    // Any other BIOInd builds the unit as "元/" plus the weight unit name, for
                    // example "元/吨" when that is the name returned.
                    string unit = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.WghtUnCd, con.WghtUnCd);
                    WightUnit = "元/" + unit;
                }
            }
            else
            {
                // Without contract data the contract ID fills both name fields, and WightUnit
                // keeps its default.
                VarietyName = SelectCurrentEntrustItem.CmdtyArID;
                ArNm = SelectCurrentEntrustItem.CmdtyArID;
            }
        }

        /// <summary>
        /// Default unit shown until the constructor finds a contract to derive it from.
        /// </summary>
        private string wightUnit = "吨";
        private string rmrk = "";
        private string ccyCd = "";
        private string varietyName = "";
        private string arNm = "";

        private bool btnCancleOrderIsEnable;
        private bool btnChangeOrderIsEnable;
        private CurrentEntrust selectCurrentEntrustItem;
        private ICommand submitCommand;
        private ICommand changeOrderCommand;
        private ICommand cancleOrderCommand;
        private ICommand copyOrderCommand;

        public bool BtnCancleOrderIsEnable
        {
            get { return btnCancleOrderIsEnable; }
            set { Set(() => BtnCancleOrderIsEnable, ref btnCancleOrderIsEnable, value); }
        }
        public bool BtnChangeOrderIsEnable
        {
            get { return btnChangeOrderIsEnable; }
            set { Set(() => BtnChangeOrderIsEnable, ref btnChangeOrderIsEnable, value); }
        }

        public CurrentEntrust SelectCurrentEntrustItem
        {
            get { return selectCurrentEntrustItem; }
            set { Set(() => SelectCurrentEntrustItem, ref selectCurrentEntrustItem, value); }
        }
        public string WightUnit
        {
            get { return wightUnit; }
            set { Set(() => WightUnit, ref wightUnit, value); }
        }
        public string Rmrk
        {
            get { return rmrk; }
            set { Set(() => Rmrk, ref rmrk, value); }
        }
        public string CcyCd
        {
            get { return ccyCd; }
            set { Set(() => CcyCd, ref ccyCd, value); }
        }
        public string VarietyName
        {
            get { return varietyName; }
            set { Set(() => VarietyName, ref varietyName, value); }
        }
        public string ArNm
        {
            get { return arNm; }
            set { Set(() => ArNm, ref arNm, value); }
        }
        
        #region Command

        /// <summary>
        /// 提交挂单备注
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                if (submitCommand == null)
                {
                    submitCommand = new RelayCommand(OnSubmitAction);
                }
                return submitCommand;
            }
        }
        public ICommand ChangeOrderCommand
        {
            get
            {
                if (changeOrderCommand == null)
                {
                    changeOrderCommand = new RelayCommand(OnChangeOrderAction);
                }
                return changeOrderCommand;
            }
        }
        public ICommand CancleOrderCommand
        {
            get
            {
                if (cancleOrderCommand == null)
                {
                    cancleOrderCommand = new RelayCommand(OnCancleOrderAction);
                }
                return cancleOrderCommand;
            }
        }
        public ICommand CopyOrderCommand
        {
            get
            {
                if (copyOrderCommand == null)
                {
                    copyOrderCommand = new RelayCommand(OnCopyeOrderAction);
                }

                return copyOrderCommand;
            }
        }

        /// <summary>
        /// Calls the service only when the remark text differs from the order's stored remark. The
        /// dialog closes in all cases, even after a failed update, whose error goes to ExManager.
        /// </summary>
        private void OnSubmitAction()
        {
            if (this.Rmrk != this.SelectCurrentEntrustItem.Rmrk)
            {
                try
                {
                    List<TXNINSNGRP> tXNINSNGRPList = new List<TXNINSNGRP>();
                    // The request carries a one-element group holding just the order ID and the
                    // new remark.
                    TXNINSNGRP tXNINSNGRP = new TXNINSNGRP
                    {
                        BulkCmdtyTxnInsnID = this.SelectCurrentEntrustItem.BulkCmdtyTxnInsnID,
                        Rmrk = this.Rmrk
                    };

                    tXNINSNGRPList.Add(tXNINSNGRP);

                    RequestA0551C574 requestA0551C574 = new RequestA0551C574
                    {
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        TrdrID = Environments.Instance.CurUser.EntpOprId,
                        TrdrNm = Environments.Instance.CurUser.EntpOprNm,
                        TXNINSNGRP = tXNINSNGRPList
                    };

                    mService.UpdateCurrentEntrustRmk(requestA0551C574);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "修改当前挂单备注服务失败", true);
                }
            }
            Window.DialogResult = true;
        }

        /// <summary>
        /// Opens the change dialog modally for this order. This dialog closes only when that dialog
        /// returns true, and false or null keeps it open.
        /// </summary>
        public void OnChangeOrderAction()
        {
            if (SelectCurrentEntrustItem != null)
            {
                ChangeOrderWindow dialog = new ChangeOrderWindow();
                ChangeOrderViewModel vm = new ChangeOrderViewModel(SelectCurrentEntrustItem);
                dialog.DataContext = vm;
                bool? result = dialog.ShowDialog();
                if (result != null && result.Value)
                {
                    Window.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// The user must confirm the withdrawal, and the request then runs through a task from
        /// TaskQueryFactory rather than inline in the click handler.
        /// </summary>
        public void OnCancleOrderAction()
        {
            if (SelectCurrentEntrustItem != null)
            {
                if (ConfirmMessageBox.ShowConfirm("撤销委托", "是否撤消" + SelectCurrentEntrustItem.CmdtyArID + "合约的" + SelectCurrentEntrustItem.BulkCmdtyTxnInsnIDDisplay + "号单") == MessageBoxResult.OK)
                {
                    TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                    {
                        // A single-item list is built because WithDrawOrder accepts any number of
                        // orders.
                        List<CurrentEntrust> arr = new List<CurrentEntrust>();
                        arr.Add(SelectCurrentEntrustItem);
                        WithDrawOrder(arr);
                    });
                }
            }
        }

        /// <summary>
        /// A null or empty list returns without calling the service or closing the dialog. Each
        /// order adds a group that carries only its ID, and all of them go in one request.
        /// </summary>
        private void WithDrawOrder(List<CurrentEntrust> selectItems)
        {
            try
            {
                if (selectItems == null || selectItems.Count < 1)
                {
                    return;
                }

                var txnInsnGRPs = new List<TxnInsnGRP>();
                foreach (CurrentEntrust ctEnt in selectItems)
                {
                    TxnInsnGRP txnInsnGRP1 = new TxnInsnGRP();
                    txnInsnGRP1.BulkCmdtyTxnInsnID = ctEnt.BulkCmdtyTxnInsnID;
                    txnInsnGRPs.Add(txnInsnGRP1);
                }

                var reqObj = new RequestA0551C524();
                reqObj.CstID = Environments.Instance.CurCompany.CompanyId;
                reqObj.TrdrID = Environments.Instance.CurUser.EntpOprId;
                reqObj.TrdrNm = Environments.Instance.CurUser.EntpOprNm;
                reqObj.TxnInsnGRP = txnInsnGRPs;
                reqObj.LCSCd = "004004";//当前挂单已撤单
                mService.WithDrawOrder(reqObj);


                // UI work is posted through DispatcherHelper so it runs on the UI thread whichever
                // thread ran the withdrawal, and the dialog closes only after a successful call.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ConfirmMessageBox.Show("撤销委托", "撤销委托单已提交！");

                    Window.DialogResult = true;
                });

            }
            catch (Exception ex)
            {
                // On failure the error is shown in an exception window and the dialog stays open.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "当前挂单撤单操作失败",new ExceptonMessageWindow());
                });
                
            }
            
        }

        /// <summary>
        /// Opens an order-entry window seeded from this order so it can be placed again, and closes
        /// this dialog only when that window returns true.
        /// </summary>
        private void OnCopyeOrderAction()
        {
            if (SelectCurrentEntrustItem != null)
            {
                NormalOrderWindow dialog = new NormalOrderWindow();
                BlockOrderViewmodel vm = new BlockOrderViewmodel(SelectCurrentEntrustItem);
                dialog.DataContext = vm;
                bool? result = dialog.ShowDialog();
                if (result != null && result.Value)
                {
                    Window.DialogResult = true;
                }
            }
        }
        #endregion
    }
}
