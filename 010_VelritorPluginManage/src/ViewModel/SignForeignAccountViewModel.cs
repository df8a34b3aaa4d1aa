/*
 * Builds the foreign-exchange details view from a ResponseA0541ET04 reply in two steps. First,
 * FXStlAccGrp becomes SettleAccountModel rows that keep each raw code beside its resolved name.
 * Then the ProductCache tree is walked under the first-level product matching
 * ApplicationContext.FXFirstPdId. Each second-level product becomes a SignProductItem listing
 * those of its children that the reply's FXGRP contains, with their per-transaction quota. Both
 * steps read the shared response field.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 签约商品帐号结算详情列表：ViewModel.
    /// </summary>
    public class SignForeignAccountViewModel : BaseViewModel
    {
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
        /// Starts as an empty collection because SetSignProductData appends to it instead of
        /// replacing it.
        /// </summary>
        private ObservableCollection<SignProductItem> signProductDataSource = new ObservableCollection<SignProductItem>();
        public ObservableCollection<SignProductItem> SignProductDataSource
        {
            get { return this.signProductDataSource; }
            set { this.Set(() => this.SignProductDataSource, ref signProductDataSource, value); }
        }
        /// <summary>
        /// Only the account step sits inside the handler. SetSignProductData runs afterwards and
        /// reads the response field, so that field must be assigned before either call.
        /// </summary>
        public SignForeignAccountViewModel(ResponseA0541ET04 response)
        {
            TitleContent = "详情";
            SubTitleContent = "汇率业务";
            this.response = response;
            try
            {
                InitFXStAccountDataSouce(response.FXStlAccGrp);
            }
            catch (Exception ex)
            {
                ex.ProcessException("初始化失败", new ExceptonMessageWindow());
            }
            SetSignProductData();
        }

        private void SetSignProductData()
        {
            // A null result from the cache leaves SignProductDataSource empty.
            var list = ProductCache.Instance.GetProductByPdId(ProductHierEnum.First, null, true);
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Every first-level product other than the FX one, and the FX one when it has
                    // no children, is skipped.
                    if (item.PdId == ApplicationContext.FXFirstPdId && item.ChildPdGrp != null)
                    {
                        foreach (var second in item.ChildPdGrp)
                        {
                            var signItem = new SignProductItem();
                            signItem.ProductId = second.PdId;
                            signItem.ProductType = second.PdNm;
                            var dataSource = GetSignProductInfo(second);
                            signItem.SignProductDataSource = new ObservableCollection<SignProductInfo>(dataSource);
                            // Second-level products with no matching child are left out, so each
                            // listed group has at least one row.
                            if (signItem.SignProductDataSource.Count > 0)
                            {
                                SignProductDataSource.Add(signItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches each child of the given product against response.FXGRP by product id. Rows
        /// follow the cache's child order, not the reply's, and every matching FXGRP entry adds its
        /// own row, so a repeated id gives duplicate rows. Children absent from the reply produce
        /// no row, which is why IsSign is always true.
        /// </summary>
        private List<SignProductInfo> GetSignProductInfo(ProductInfo productInfo)
        {
            var list = new List<SignProductInfo>();
            if (productInfo != null && productInfo.ChildPdGrp != null)
            {
                foreach (var item in productInfo.ChildPdGrp)
                {
                    if (response.FXGRP != null)
                    {
                        foreach (var info in response.FXGRP)
                        {
                            if (info.PDID == item.PdId)
                            {
                                var model = new SignProductInfo();
                                model.PDID = item.PdId;
                                model.PDname = item.PdNm;
                                model.IsSign = true;
                                // Two decimals with group separators, so 1234.5 shows as 1,234.50
                                // under an English culture; when conversion gives no value, the
                                // cell shows --.
                                var perTxnQot = info.PerTxnQot.ToNullableDecimal();
                                model.PerTxnQot = perTxnQot.HasValue ? perTxnQot.Value.ToString("N2") : "--";
                                list.Add(model);
                            }
                        }
                    }
                }
            }
            return list;
        }

        private void InitFXStAccountDataSouce(List<FXStlAccGrpInfo> fXStlAccGrp)
        {
            // Unlike the commodity and rate builders, an empty group is treated like null, and
            // SettleAccountDataSource keeps its earlier value.
            if (fXStlAccGrp != null && fXStlAccGrp.Count > 0)
            {
                ObservableCollection<SettleAccountModel> acountDataSource = new ObservableCollection<SettleAccountModel>();
                foreach (var item in fXStlAccGrp)
                {
                    var model = new SettleAccountModel();
                    model.AccountName = item.AccNm;
                    model.AccountId = item.AccID;
                    // Raw codes are stored beside the names that ParamHandler resolves for them,
                    // each name under its own source id.
                    model.CcyCd = item.CcyCd;
                    string ccy = PairCache.Instance.GetCcycdInfo(item.CcyCd)?.CcyEnDesc;
                    // Falls back to the raw code when the cache entry is missing or its English
                    // description is blank.
                    model.CcyVal = string.IsNullOrWhiteSpace(ccy) ? item.CcyCd : ccy;
                    model.OpInChnFlNm = item.OpInChnFlNm;
                    model.DepAcCharCd = item.DepAcCharCd;
                    model.DepAcChar = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("118254", item.DepAcCharCd);
                    model.CshExCd = item.CshExCd;
                    model.CshEx = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103896", item.CshExCd);
                    model.SetlAccTpCd = item.SetlAccTpCd;
                    model.SetlAccTp = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106495", item.SetlAccTpCd);
                    acountDataSource.Add(model);
                }
                SettleAccountDataSource = acountDataSource;
            }
        }
    }
}
