/*
 * Keeps one process-wide cache of trading settings: the general settings, a flattened contract
 * list and per-contract settings built from a server reply. InitContract must run before
 * InitParameters or UpdateParams, because per-contract rows are matched by code against the
 * flattened list and rows with no match are dropped. InitParameters fetches settings for the
 * current user, while UpdateParams applies values passed in by the caller. Both switch the two
 * voice reminders on or off and rebuild ContractParams. IsSucceed reports whether both loads
 * finished, and UpdateParams also notifies subscribers through a static event.
 */
using System.Collections.Generic;
using System;
using GalaSoft.MvvmLight.Threading;
using Allemex.Communication.VO.P8.A0551C460;
using Allemex.Common.Cache.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Velritor.Frame.Helper;

namespace Velritor.Plugin.Cmdty
{   

    internal class TradeParamCache
    {
        /// <summary>
        /// Created on first use of Instance; the second null check inside the lock stops a thread
        /// that waited on the lock from replacing an instance another thread has just made.
        /// </summary>
        private static TradeParamCache instance;
        private static object lockObj = new object();
        /// <summary>
        /// 参数初始化是否成功
        /// </summary>
        private bool IsInitParamSucceeded = false;
        /// <summary>
        /// 合约数据是否初始化成功
        /// </summary>
        private bool IsInitContractSucceeded = false;
        /// <summary>
        /// 交易声音提示ID
        /// </summary>
        private string transRmndrId = "4000000002";
        /// <summary>
        /// 委托成功声音提示Id
        /// </summary>
        private string orderRmndrId = "4000000001";
        /// <summary>
        /// 参数改变事件
        /// </summary>
        public static event ParamChangeHandler OnContractParamChange;
        /// <summary>
        /// 合约列表
        /// </summary>
        private List<ChildNodeItem> lsContract = new List<ChildNodeItem>();
        /// <summary>
        /// 合约参数列表
        /// </summary>
        public List<ParamSetModel> ContractParams = new List<ParamSetModel>();
        /// <summary>
        /// 通用参数
        /// </summary>
        public ParamSetComm ParamSetComm = new ParamSetComm();

        /// <summary>
        /// Private so that Instance is the only way to obtain the cache.
        /// </summary>
        private TradeParamCache()
        {
        }

        public static TradeParamCache Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockObj)
                    {
                        if (instance == null)
                        {
                            instance = new TradeParamCache();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// 参数修改后更新缓存
        /// </summary>
        public void UpdateParams(string confirmOp, string priority, string transactionNotifice, string orderVoice, string transactionVoiceValue, List<VGRP> lsNewParams)
        {
            //通用参数
            this.ParamSetComm.ConfirmOp = confirmOp;
            this.ParamSetComm.Priority = priority;
            this.ParamSetComm.TransactionNotifice = transactionNotifice;
            this.ParamSetComm.OrderVoice = orderVoice;
            this.ParamSetComm.TransactionVoice = transactionVoiceValue;

            //语音提示更新
            if (transactionVoiceValue == "1")
            {
                // Only the exact string "1" turns this reminder on; null, empty or any other value
                // removes it.
                MsgPopupController.Instance.PutVoiceRmndr(transRmndrId);
            }
            else
            {
                MsgPopupController.Instance.RemoveVoiceRmndr(transRmndrId);
            }

            if (orderVoice == "1")
            {
                MsgPopupController.Instance.PutVoiceRmndr(orderRmndrId);
            }
            else
            {
                MsgPopupController.Instance.RemoveVoiceRmndr(orderRmndrId);
            }

            //合约参数修改
            this.ContractParams.Clear();
            // Rebuilds per-contract settings from the new rows by matching them against
            // lsContract; a null list resets every known contract to default values instead of
            // leaving ContractParams empty.
            this.InitParamSetInfoData(lsNewParams);

            //触发合约参数变化事件
            if (TradeParamCache.OnContractParamChange != null)
            {
                // Handlers receive the ContractParams list itself, not a copy, so its contents
                // change on the next update or load.
                TradeParamCache.OnContractParamChange(this.ContractParams);
            }
        }

        /// <summary>
        /// 查询参数及合约信息是否加载成功
        /// </summary>
        /// <returns>true：成功</returns>
        public bool IsSucceed()
        {
            // False if either load failed or has not run yet; both flags start false, and each
            // load clears its own flag before doing any work.
            if (!IsInitParamSucceeded || ! IsInitContractSucceeded)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 缓存初始化合约信息
        /// <remarks>
        /// 必须先初始化合约数据才能初始化参数数据
        /// </remarks>
        /// </summary>
        public void InitContract()
        {
            try
            {
                // Cleared first so that a load which throws part way leaves the cache reported as
                // not ready, even if an earlier load succeeded.
                IsInitContractSucceeded = false;

                lsContract.Clear();

                // The node tree has three levels (industries, their varieties, and each variety's
                // contracts), and only the third level is kept here.
                var lsIndustry = NodeItemCache.Instance.GetNodeItem();

                foreach (var industry in lsIndustry)
                {
                    if (industry.ChildNodes != null)
                    {
                        foreach (var variety in industry.ChildNodes)
                        {
                            if (variety.ChildNodes != null && variety.ChildNodes.Count > 0)
                            {
                                foreach (var contract in variety.ChildNodes)
                                {
                                    ChildNodeItem mCntrt = new ChildNodeItem();
                                    // Joins the contract name and its variety name with '|', e.g.
                                    // contract "c1" under variety "v1" becomes "c1|v1";
                                    // InitParamSetInfoData later takes the part before the first
                                    // '|'.
                                    mCntrt.CodeName = contract.CodeName + "|" + variety.CodeName;
                                    // The contract's CodeId is the key that server rows are
                                    // matched on.
                                    mCntrt.CodeId = contract.CodeId;

                                    lsContract.Add(mCntrt);
                                }
                            }
                        }
                    }
                }

                IsInitContractSucceeded = true;
            }
            catch (Exception exp)
            {
                IsInitContractSucceeded = false;

                // The error is shown through the UI dispatcher so this method can run on a
                // background thread; CheckBeginInvokeOnUI runs the action at once when it is
                // already on the UI thread.
                DispatcherHelper.CheckBeginInvokeOnUI(
                    () =>
                    {
                        ExManager.ProcessException(exp, "合约获取失败", new ExceptonMessageWindow());
                    }
                );
            }
        }

        /// <summary>
        /// 缓存初始化参数信息
        /// </summary>
        public void InitParameters()
        {
            try
            {
                IsInitParamSucceeded = false;

                // The request carries only the current user's operator id, sent as the trader id.
                RequestA0551C460 Req = new RequestA0551C460() 
                { 
                    TrdrID = Environments.Instance.CurUser.EntpOprId 
                };

                ParamSetBllService mService = new ParamSetBllService();
                // A null reply or a failing call throws and ends in the catch block below, leaving
                // IsInitParamSucceeded false.
                ResponseA0551C460 Rsp = mService.GetParamSetInfoList(Req);

                //通用参数
                this.ParamSetComm.Priority = Rsp.PrtyOpnAdClsPosTpCd;
                this.ParamSetComm.ConfirmOp = Rsp.CfmInd;
                this.ParamSetComm.TransactionNotifice = Rsp.TELTEVANNtcInd;
                this.ParamSetComm.OrderVoice = Rsp.SndRmndrInd;
                this.ParamSetComm.TransactionVoice = Rsp.RmndrInd;

                // Same rule as UpdateParams: only the exact value "1" turns a reminder on.
                if (!string.IsNullOrEmpty(Rsp.RmndrInd) && Rsp.RmndrInd == "1")
                {
                    MsgPopupController.Instance.PutVoiceRmndr(transRmndrId);
                }
                else
                {
                    MsgPopupController.Instance.RemoveVoiceRmndr(transRmndrId);
                }

                if (!string.IsNullOrEmpty(Rsp.SndRmndrInd) && Rsp.SndRmndrInd == "1")
                {
                    MsgPopupController.Instance.PutVoiceRmndr(orderRmndrId);
                }
                else
                {
                    MsgPopupController.Instance.RemoveVoiceRmndr(orderRmndrId);
                }

                //组装合约参数
                InitParamSetInfoData(Rsp.VGrp);

                // Set only after ContractParams has been rebuilt, so IsSucceed reports true only
                // once the list is complete.
                IsInitParamSucceeded = true;
            }
            catch (Exception ex)
            {
                IsInitParamSucceeded = false;

                DispatcherHelper.CheckBeginInvokeOnUI(
                    () =>
                    {
                        ExManager.ProcessException(ex, "加载交易参数设置失败", new ExceptonMessageWindow());
                    }
                );
            }
        }

        /// <summary>
        /// Fills ContractParams from server rows, matched to lsContract by contract code. Rows
        /// whose code is not in lsContract are skipped, so an empty lsContract gives an empty
        /// result. A null list instead creates one entry with default values for each known
        /// contract.
        /// </summary>
        private void InitParamSetInfoData(List<VGRP> lsParams)
        {
            ContractParams.Clear();

            if (lsParams != null)
            {
                foreach (var contractItem in lsParams)
                {
                    // Linear search for each row, so the cost grows with the number of rows times
                    // the number of contracts.
                    var contractRef = lsContract.Find(c => c.CodeId == contractItem.CmdtyARVrtyID);

                    if (contractRef != null)
                    {
                        ParamSetModel mContract = new ParamSetModel();
                        // CodeName has the form "contract|variety", so index 0 is the contract's
                        // own name, e.g. "c1|v1" gives "c1".
                        mContract.VarietyName = contractRef.CodeName.Split('|')[0];
                        mContract.VarietyCode = contractItem.CmdtyARVrtyID;
                        mContract.DfaltTnum = contractItem.DfaltTNum;
                        mContract.MinWeightUnit = contractItem.PerTNumUpLmNum;
                        mContract.RvsClPstModTpCd = contractItem.RvsClPstModTpCd;
                        mContract.TlrncVal = contractItem.TlrncVal;

                        ContractParams.Add(mContract);
                    }
                }
            }
            else
            {
                //根据合约列表把所有合约参数置为默认值
                foreach (var itemContract in lsContract)
                {
                    ParamSetModel mContract = new ParamSetModel();
                    mContract.VarietyName = itemContract.CodeName.Split('|')[0];
                    mContract.VarietyCode = itemContract.CodeId;
                    // Fixed defaults, used only when the server sends no per-contract rows.
                    mContract.DfaltTnum = "1";
                    mContract.MinWeightUnit = "999999";
                    mContract.RvsClPstModTpCd = "1";
                    mContract.TlrncVal = "0";

                    ContractParams.Add(mContract);
                }
            }
        }
    }
}
