/*
 * Turns a ResponseA0541ET04 account-query reply into a bindable list of SettleAccountModel rows
 * for a details view. The product id chooses between the commodity and the rate settlement-account
 * group. The constructor sets the titles and calls one of two builders. Each builder maps reply
 * rows to models, resolves the currency code to its English description through PairCache and
 * resolves coded fields to names through ParamHandler. It then publishes the finished collection
 * with one assignment to SettleAccountDataSource.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 签约商品帐号结算详情列表：ViewModel.
    /// </summary>
    public class SignCmdtyAccountViewModel : BaseViewModel
    {
        string productId;
        /// <summary>
        /// 查询账户信息返回报文.
        /// </summary>
        private ResponseA0541ET04 response;
        private string titleContent;
        public string TitleContent
        {
            get { return this.titleContent; }
            set { this.Set(() => this.TitleContent, ref titleContent, value); }
        }
        private string subTitleContent;
        public string SubTitleContent
        {
            get { return this.subTitleContent; }
            set { this.Set(() => this.SubTitleContent, ref subTitleContent, value); }
        }
        private ObservableCollection<SettleAccountModel> settleAccountDataSource;
        public ObservableCollection<SettleAccountModel> SettleAccountDataSource
        {
            get { return this.settleAccountDataSource; }
            set { this.Set(() => this.SettleAccountDataSource, ref settleAccountDataSource, value); }
        }        
        /// <summary>
        /// A null response sets only TitleContent, leaving both subtitles and
        /// SettleAccountDataSource null. Any pdId other than ApplicationContext.CmdtyFirstPdId,
        /// including null, takes the rate branch.
        /// </summary>
        public SignCmdtyAccountViewModel(ResponseA0541ET04 response, string pdId)
        {
            productId = pdId;
            this.response = response;
            TitleContent = "详情";
            if (response != null)
            {
                // Exceptions from either builder are reported through ProcessException, so
                // construction still completes. A list built partway is dropped, because the
                // property is assigned only after its loop ends.
                try
                {
                    if (pdId == ApplicationContext.CmdtyFirstPdId)
                    {
                        SubTitleContent = "大宗商品业务";
                        this.Title = "大宗商品业务";
                        InitCmdtyDataSource(response.CGStlAccGrp);
                    }
                    else
                    {
                        SubTitleContent = "利率业务";
                        this.Title = "利率业务";
                        InitRateDataSource(response.RTStlAccGrp);
                    }
                }
                catch (Exception ex)
                {
                    ex.ProcessException("初始化失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 组织大宗商品账户数据.
        /// </summary>
        /// <param name="list"></param>
        private void InitCmdtyDataSource(List<CGStlAccVo> list)
        {
            // A null group leaves SettleAccountDataSource unchanged, while an empty group yields
            // an empty collection.
            if (list != null)
            {
                ObservableCollection<SettleAccountModel> acountDataSource = new ObservableCollection<SettleAccountModel>();
                foreach (var item in list)
                {
                    var model = new SettleAccountModel();
                    model.AccountName = item.AccNm;
                    model.AccountId = item.AccID;
                    // Falls back to the raw code when the cache has no entry or a blank English
                    // description; for a code with no entry, the lookup gives null and CcyVal
                    // becomes the code itself.
                    string ccy = PairCache.Instance.GetCcycdInfo(item.CcyCd)?.CcyEnDesc;
                    model.CcyVal = string.IsNullOrWhiteSpace(ccy) ? item.CcyCd : ccy;
                    // The code is resolved under a fixed source id, and whatever name ParamHandler
                    // returns is stored unchecked.
                    model.DepAcChar = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("118254", item.DepAcCharCd);
                    model.OpInChnFlNm = item.OpInChnFlNm;
                    acountDataSource.Add(model);
                }
                SettleAccountDataSource = acountDataSource;
            }
        }
        /// <summary>
        /// 组织利率账户数据.
        /// </summary>
        /// <param name="list"></param>
        private void InitRateDataSource(List<RTStlAccGrpInfo> list)
        {
            // Same mapping as InitCmdtyDataSource, plus the settlement account type name resolved
            // under a second source id.
            if (list != null)
            {
                ObservableCollection<SettleAccountModel> acountDataSource = new ObservableCollection<SettleAccountModel>();
                foreach (var item in list)
                {
                    var model = new SettleAccountModel();
                    model.AccountName = item.AccNm;
                    model.AccountId = item.AccID;
                    string ccy = PairCache.Instance.GetCcycdInfo(item.CcyCd)?.CcyEnDesc;
                    model.CcyVal = string.IsNullOrWhiteSpace(ccy) ? item.CcyCd : ccy;
                    model.DepAcChar = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("118254", item.DepAcCharCd);
                    model.OpInChnFlNm = item.OpInChnFlNm;
                    model.SetlAccTp = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106495", item.SetlAccTpCd);
                    acountDataSource.Add(model);
                }
                SettleAccountDataSource = acountDataSource;
            }
        }
    }
}
