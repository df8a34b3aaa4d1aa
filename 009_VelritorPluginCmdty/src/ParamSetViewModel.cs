//-----------------------------------------------------------------------
// 文件名：ParamSetViewModel.cs
// 文件功能描述：设置交易参数
//-----------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.Linq;
using Allemex.Communication.VO.P8.A0551C459;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551C460;
using Allemex.Core.Ex;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.StaticData;
using Allemex.Common.Env;
using VGRP = Allemex.Communication.VO.P8.A0551C460.VGRP;

namespace Velritor.Plugin.Cmdty
{
    public class ParamSetViewModel : BaseViewModel
    {
        #region 属性声明

        /// <summary>
        /// Set to a ParamSetBllService in the constructor; every server read and write of trading
        /// parameters in this class goes through it.
        /// </summary>
        private IParamSetBllService mService;

        /// <summary>
        /// Per-variety settings from the last successful load; it stays null until then or if the
        /// response has none, and GenareteLocalParamSet accepts null.
        /// </summary>
        private List<VGRP> paramSetRegionList;

        /// <summary>
        /// 优先平仓按方式
        /// </summary>
        private string priorityValue;

        /// <summary>
        /// 是否需要交易提示
        /// </summary>
        private string notificeTranInfoValue;

        /// <summary>
        /// 是否需要交易确认
        /// </summary>
        private string confirmOpValue;

        /// <summary>
        /// 是否需要挂单成功提示
        /// </summary>
        private string orderVoiceValue;

        /// <summary>
        /// 是否需要交易提示
        /// </summary>
        private string transactionVoiceValue;

        /// <summary>
        /// MvvmLight's Set raises PropertyChanged only when the new value differs, so the bound
        /// controls refresh only on real changes.
        /// </summary>
        public string PriorityValue
        {
            get { return priorityValue; }
            set { Set(() => PriorityValue, ref priorityValue, value); }
        }

        /// <summary>
        /// Backed by notificeTranInfoValue; it is read from and written to the TELTEVANNtcInd field
        /// of the request and response.
        /// </summary>
        public string TransactionNotificeValue
        {
            get { return notificeTranInfoValue; }
            set { Set(() => TransactionNotificeValue, ref notificeTranInfoValue, value); }
        }

        public string ConfirmOpValue
        {
            get { return confirmOpValue; }
            set { Set(() => ConfirmOpValue, ref confirmOpValue, value); }
        }

        public string OrderVoiceValue
        {
            get { return orderVoiceValue; }
            set { Set(() => OrderVoiceValue, ref orderVoiceValue, value); }
        }

        public string TransactionVoiceValue
        {
            get { return transactionVoiceValue; }
            set { Set(() => TransactionVoiceValue, ref transactionVoiceValue, value); }
        }
        public ParamSetViewModel()
        {
            // A new service instance per view model; nothing else is loaded until ViewLoaded runs.
            mService = new ParamSetBllService();
        }

        #endregion

        #region 命令

        /// <summary>
        /// 显示默认设置
        /// </summary>
        private ICommand showSingleParamCommand;


        public ICommand ShowSingleParamCommand
        {
            get
            {
                // Created lazily on first access; the parameter string must name an
                // EnumParamSetSingleType member.
                return showSingleParamCommand ?? (showSingleParamCommand = new RelayCommand<string>(OnShowSingleParamCommand));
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
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmCommand));
            }
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        private ICommand cancelCommand;


        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelCommand));
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Flat list of tradable contracts built by InitParameters; GenareteLocalParamSet produces
        /// exactly one ParamSetModel for each entry.
        /// </summary>
        private List<ChildNodeItem> lsContract = new List<ChildNodeItem>();

        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The contract list is built before the server load starts, so both dialogs work from
            // it once the settings arrive.
            InitParameters();

            // The server request runs inside SafeLoadOperation, and LoadParamSetInfo also reports
            // its own failures through ExManager.
            base.SafeLoadOperation(() =>
            {
                LoadParamSetInfo();
            });
        }

        private void InitParameters()
        {
            try
            {
                // The cache returns a three-level tree: contract type, then category, then
                // contract; only third-level nodes become entries in lsContract.
                var lsContractType = NodeItemCache.Instance.GetNodeItem();
                foreach (ChildNodeItem type in lsContractType)
                {
                    if (type.ChildNodes != null)
                    {
                        foreach (ChildNodeItem category in type.ChildNodes)
                        {
                            // Categories with a null or empty child list are skipped, so they add
                            // no entries.
                            if (category.ChildNodes != null && category.ChildNodes.Count > 0)
                            {
                                foreach (ChildNodeItem contract in category.ChildNodes)
                                {
                                    // A new node is built instead of reusing the cached one, and
                                    // it records the category's CodeId as ParentCodeId for
                                    // grouping in the dialog.
                                    ChildNodeItem cbContract = new ChildNodeItem();
                                    cbContract.ParentCodeId = category.CodeId;
                                    cbContract.CodeId = contract.CodeId;
                                    cbContract.CodeName = contract.CodeName;
                                    cbContract.MinPrcChgUt = contract.MinPrcChgUt;
                                    cbContract.BIOInd = contract.BIOInd;
                                    cbContract.PrcUnCd = contract.PrcUnCd;
                                    cbContract.WghtUnCd = contract.WghtUnCd;
                                    lsContract.Add(cbContract);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void OnShowSingleParamCommand(string paramType)
        {
            string paramName = "交易设置-";
            //设置当前设置模式类型
            EnumParamSetSingleType setType = (EnumParamSetSingleType)(Enum.Parse(typeof(EnumParamSetSingleType), paramType));
            switch (setType)
            {
                case EnumParamSetSingleType.DefaultNumber:
                    paramName += "默认交易手数";
                    break;
                case EnumParamSetSingleType.OfferOrder:
                    paramName += "平仓顺序";
                    break;
                case EnumParamSetSingleType.SingleUpperLimit:
                    paramName += "单笔交易上限";
                    break;
                case EnumParamSetSingleType.TolerateNum:
                    paramName += "容忍值";
                    break;
            }

            ParamSingleSetWindow window = new ParamSingleSetWindow();
            // The child dialog gets a freshly generated data source and a reference back to this
            // view model through ParamSetBase; paramSetRegionList only changes if UpdateParam
            // later runs with isUpdateRegion set to true.
            var model = new ParamSingleSetViewModel(setType, paramName);
            model.ParamSetDataSource = GenareteLocalParamSet(paramSetRegionList);
            model.ParamSetBase = this;
            window.DataContext = model;
            // Modal call: this method returns only after the single-parameter dialog closes.
            window.ShowDialog();
        }


        /// <summary>
        /// 加载交易参数设置参数
        /// </summary>
        private void LoadParamSetInfo()
        {
            try
            {
                RequestA0551C460 request = new RequestA0551C460()
                {
                    TrdrID = Environments.Instance.CurUser.EntpOprId,
                };

                
                // If the response is null, the field reads below throw and the catch reports the
                // failure, so every property keeps its earlier value.
                var response = mService.GetParamSetInfoList(request);

                //分区设置
                this.paramSetRegionList = response.VGrp;

                //优先平仓方式
                this.PriorityValue = response.PrtyOpnAdClsPosTpCd;
                //交易提示框
                this.TransactionNotificeValue = response.TELTEVANNtcInd;
                //需要交易确认
                this.ConfirmOpValue = response.CfmInd;
                //挂单提示语音
                this.OrderVoiceValue = response.SndRmndrInd;
                //交易语音
                if (string.IsNullOrWhiteSpace(response.RmndrInd))
                {
                    // A blank RmndrInd from the server is treated as "1", so the transaction voice
                    // setting always holds a value after a successful load.
                    this.TransactionVoiceValue = "1";
                }
                else
                {
                    this.TransactionVoiceValue = response.RmndrInd;
                }
            }
            catch (Exception ex)
            {
                // The error is shown in an ExceptonMessageWindow and not rethrown.
                ExManager.ProcessException(ex, "加载交易参数设置失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 根据接口返回的品种参数生成本地参数数据
        /// </summary>
        /// <param name="regionList"></param>
        /// <returns></returns>
        private List<ParamSetModel> GenareteLocalParamSet(List<VGRP> regionList)
        {
            List<ParamSetModel> list = new List<ParamSetModel>();

            // Each cached contract produces one model, whether or not the server returned settings
            // for it.
            foreach (ChildNodeItem item in lsContract)
            {
                ParamSetModel model = new ParamSetModel();
                model.VarietyCode = item.CodeId;
                model.ParentCodeId = item.ParentCodeId;
                model.VarietyName = item.CodeName;

                // PrcUnCd is only read when BIOInd is "1". Contains(";") ensures that Split gives
                // at least two parts, so cds[1] below is always in range.
                if (item.BIOInd == "1" && item.PrcUnCd.Contains(";"))
                {
                    string priceUniteCd = "元/吨";
                    string[] cds = item.PrcUnCd.Split(';');
                    // Example: for MinPrcChgUt "0.01" and PrcUnCd "a;b", the name for "a" under
                    // param entity 116932 is looked up first. If that name contains 元 but neither
                    // 美元 nor 欧元, the name for "b" is used instead, and MinWeightUnit becomes
                    // "0.01" followed by the chosen name.
                    priceUniteCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", cds[0]);
                    if (priceUniteCd.Contains("元") && !priceUniteCd.Contains("美元") && !priceUniteCd.Contains("欧元"))
                    {
                        priceUniteCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("116932", cds[1]);
                    }
                    model.MinWeightUnit = item.MinPrcChgUt + priceUniteCd;
                }
                else
                {
                    // Other contracts show the price step as yuan per weight unit, with the weight
                    // unit name looked up from WghtUnCd.
                    model.MinWeightUnit = item.MinPrcChgUt + "元/" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.WghtUnCd, item.WghtUnCd);
                }

                VGRP regionItem = null;
                if (regionList != null && regionList.Count > 0)
                {
                    // Matched by variety ID; if there are duplicate server entries, the first one
                    // wins.
                    regionItem = regionList.FirstOrDefault(c => c.CmdtyARVrtyID == item.CodeId);
                }

                if (regionItem != null)
                {
                    model.DfaltTnum = regionItem.DfaltTNum;
                    model.PerTNumUpLmNum = regionItem.PerTNumUpLmNum;
                    model.RvsClPstModTpCd = regionItem.RvsClPstModTpCd;
                    model.TlrncVal = regionItem.TlrncVal;
                }
                else
                {
                    // A variety that has no server entry gets these fixed fallback values, and
                    // they are sent back unchanged on the next save.
                    model.DfaltTnum = "1";
                    model.PerTNumUpLmNum = "999999";
                    model.RvsClPstModTpCd = "1";
                    model.TlrncVal = "0";
                }

                list.Add(model);
            }

            return list;
        }


        /// <summary>
        /// 确定提交保存
        /// </summary>
        public void OnConfirmCommand()
        {
            // The full list is rebuilt from the last loaded or merged region settings, so every
            // contract's values are submitted together with the global flags.
            var allList = GenareteLocalParamSet(paramSetRegionList);
            // Region merging is skipped because the dialog closes on success.
            if (UpdateParam(allList, false))
            {
                ConfirmMessageBox.Show("参数设置成功");
                // Setting DialogResult closes the modally shown window; on failure UpdateParam has
                // already reported the error and the window stays open.
                this.Window.DialogResult = true;
            }
        }

        /// <summary>
        /// 向接口提交参数
        /// </summary>
        /// <param name="saveList"></param>
        /// <returns></returns>
        public bool UpdateParam(List<ParamSetModel> saveList,bool isUpdateRegion)
        {
            try
            {
                // One request entry per saved model, in the same order; only the variety ID and
                // the four per-variety values are sent.
                List<Allemex.Communication.VO.P8.A0551C460.VGRP> list = new List<Allemex.Communication.VO.P8.A0551C460.VGRP>();
                foreach (var item in saveList)
                {
                    Allemex.Communication.VO.P8.A0551C460.VGRP cmdtyVrty = new Allemex.Communication.VO.P8.A0551C460.VGRP();
                    cmdtyVrty.CmdtyARVrtyID = item.VarietyCode;
                    cmdtyVrty.DfaltTNum = item.DfaltTnum;
                    cmdtyVrty.PerTNumUpLmNum = item.PerTNumUpLmNum;
                    cmdtyVrty.RvsClPstModTpCd = item.RvsClPstModTpCd;
                    cmdtyVrty.TlrncVal = item.TlrncVal;
                    list.Add(cmdtyVrty);
                }
                // The global flags come from this view model's current property values, not from
                // saveList, so any caller also submits whatever the main window currently shows.
                RequestA0551C459 request1 = new RequestA0551C459()
                {
                    TrdrID = Environments.Instance.CurUser.EntpOprId,
                    TrdrNm = Environments.Instance.CurUser.EntpOprNm,
                    PrtyOpnAdClsPosTpCd = this.PriorityValue,
                    TELTEVANNtcInd = this.TransactionNotificeValue,
                    CfmInd = this.ConfirmOpValue,
                    SndRmndrInd = this.OrderVoiceValue,
                    RmndrInd = this.TransactionVoiceValue
                };
                request1.VGRP = list;
                // Everything after this call runs only if it does not throw; an exception here
                // skips both the merge and the cache update.
                mService.SetParamSetInfoList(request1);

                // Existing region entries are updated, and saved varieties without an entry are
                // added to paramSetRegionList.
                if (isUpdateRegion)
                {
                    if (paramSetRegionList == null)
                    {
                        paramSetRegionList = new List<VGRP>();
                    }
                    foreach (var entry in list)
                    {
                        if (!paramSetRegionList.Any(r => r.CmdtyARVrtyID == entry.CmdtyARVrtyID))
                        {
                            // A new entry carries only its ID; the loop below fills in its values,
                            // because saveList contains that same variety.
                            paramSetRegionList.Add(new VGRP() { CmdtyARVrtyID = entry.CmdtyARVrtyID });
                        }
                    }
                    // Existing entries whose variety is not in saveList keep their earlier values.
                    foreach (var item in paramSetRegionList)
                    {
                        //修改Response
                        var t = saveList.FirstOrDefault(p => p.VarietyCode == item.CmdtyARVrtyID);
                        if (t != null)
                        {
                            item.DfaltTNum = t.DfaltTnum;
                            item.PerTNumUpLmNum = t.PerTNumUpLmNum;
                            item.RvsClPstModTpCd = t.RvsClPstModTpCd;
                            item.TlrncVal = t.TlrncVal;
                        }
                    }
                }

                //更新本地缓存
                TradeParamCache.Instance.UpdateParams(ConfirmOpValue, PriorityValue, TransactionNotificeValue, OrderVoiceValue, TransactionVoiceValue, list);
                // The local cache gets the same values as the submitted request, so it matches
                // what was just sent.
                return true;
            }
            catch (Exception ex)
            {
                // All steps share one try, so an exception after the request was sent still makes
                // the method return false.
                ExManager.ProcessException(ex, "参数设置失败", new ExceptonMessageWindow());
            }
            return false;
        }

        private void OnCancelCommand()
        {
            // Closes without setting DialogResult, so no values are submitted.
            this.Window.Close();
        }
        #endregion
    }
}
