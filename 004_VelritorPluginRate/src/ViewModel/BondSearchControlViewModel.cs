/*
 * Drives a bond search box and the bond detail fields shown beneath it. FilterBySearchText2
 * ignores input shorter than three characters after trimming. Otherwise GetSameBusBondInfo asks
 * RateHedgingQueryInterbankBiz for matches and returns them as SearchListItem entries. When an
 * entry is picked, OnSelectItem2 fetches that bond's details through the same business object and
 * copies them into the bound properties, turning codes into names through ParamHandler. A rule set
 * registered under submitRuleControl requires non-blank SearchText, and SubmitValidtionRule
 * evaluates that set. Exceptions from the service calls are caught and reported through ExManager.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.StaticData;
using Allemex.Communication.Msg;
using Allemex.Core.Ex;
using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Extends SearchControlViewModel by overriding its text filter, item selection and validation
    /// hooks.
    /// </summary>
    public class BondSearchControlViewModel : SearchControlViewModel
    {
        #region 私有字段

        /// <summary>
        /// 规则组反编号
        /// </summary>
        private readonly string submitRuleControl = "submitRule_SearchControl";


        //债券代码（input查询）
        private string bondCode;
        //债券（含代码，全称查询）
        private string bondDisplay;
        //交易场所
        private string mktCd;
        //债券币种
        private string bondCcyCd;
        //债券币种
        private string bondCcyDisplay;
        //券面生效日
        private string valDt;
        //券面到期日
        private string exDat;
        //发行人名称
        private string issuInstNm;
        //票面利率(%)
        private string fcIntRt;
        //债券评级
        private string bondRtgLvlCd;
        //债券评级
        private string bondRtgLvlDisplay;
        //发行总额（万元）
        private string faceVal;
        /// <summary>
        /// Defaults to the moment the view model is constructed; OnSelectItem2 does not change it.
        /// </summary>
        private DateTime byDt = DateTime.Now;
        //净价
        private string txnPrc;
        //收益率（%）
        private string yldRto;
        //计息基准代码
        private string intArDyBssCd;
        //计息基准名称
        private string intArDyBssDisplay;
        //付息方式代码
        private string intPymtMtdCd;
        //付息方式名称
        private string intPymtMtdDisplay;
        //付息日-顺延规则代码
        private string intPymtDayAdjRlCd;
        //付息日-顺延规则名称
        private string intPymtDayAdjRlDisplay;
        //计息基准
        private string intArDyBss;
        //息差基点会计年度付息日数
        private string blmbrgTheTFPaymentInt;
        //债券利率类型
        private string fnMktIntRtTpCd;
        //债券利率类型
        private string fnMktIntRtTpDisplay;
        //每年付息频率
        private string yrIntPymtCnt;
        //每年付息频率
        private string yrIntPymtCntDisplay;
        //交易场所编号
        private string fnMkImtShrtNm;


        #endregion


        /// <summary>
        /// A single instance serves both the list search and the detail lookup for the selected
        /// item.
        /// </summary>
        private RateHedgingQueryInterbankBiz rateHedgingQueryInterbankBiz = new RateHedgingQueryInterbankBiz();

        #region Model属性

        /// <summary>
        /// 债券代码（input查询）
        /// </summary>
        public string BondCode
        {
            get
            {
                return this.bondCode;
            }
            set
            {
                base.Set(ref bondCode, value);
            }
        }

        /// <summary>
        /// 债券（含代码，全称查询）
        /// </summary>
        public string BondDisplay
        {
            get
            {
                return this.bondDisplay;
            }
            set
            {
                base.Set(ref bondDisplay, value);
            }
        }


        /// <summary>
        /// Filled only from the selected bond's details, and it has no matching display property.
        /// </summary>
        public string MktCd
        {
            get
            {
                return this.mktCd;
            }
            set
            {
                base.Set(ref mktCd, value);
            }
        }

        /// <summary>
        /// 债券币种
        /// </summary>
        public string BondCcyCd
        {
            // Both this code and BondCcyDisplay are copied straight from the detail model; the
            // currency name is not looked up through ParamHandler.
            get
            {
                return this.bondCcyCd;
            }
            set
            {
                base.Set(ref bondCcyCd, value);
            }
        }


        /// <summary>
        /// 债券币种
        /// </summary>
        public string BondCcyDisplay
        {
            get
            {
                return this.bondCcyDisplay;
            }
            set
            {
                base.Set(ref bondCcyDisplay, value);
            }
        }

        /// <summary>
        /// 券面生效日
        /// </summary>
        public string ValDt
        {
            get
            {
                return this.valDt;
            }
            set
            {
                base.Set(ref valDt, value);
            }
        }

        /// <summary>
        /// 券面到期日
        /// </summary>
        public string ExDat
        {
            get
            {
                return this.exDat;
            }
            set
            {
                base.Set(ref exDat, value);
            }
        }

        /// <summary>
        /// 发行人名称
        /// </summary>
        public string IssuInstNm
        {
            get
            {
                return this.issuInstNm;
            }
            set
            {
                base.Set(ref issuInstNm, value);
            }
        }

        /// <summary>
        /// 票面利率(%)
        /// </summary>
        public string FcIntRt
        {
            get
            {
                return this.fcIntRt;
            }
            set
            {
                base.Set(ref fcIntRt, value);
            }
        }

        /// <summary>
        /// 债券评级
        /// </summary>
        public string BondRtgLvlCd
        {
            // Raw rating code. OnSelectItem2 derives BondRtgLvlDisplay from it through a
            // ParamHandler lookup, so the two must be assigned together to stay consistent.
            get
            {
                return this.bondRtgLvlCd;
            }
            set
            {
                base.Set(ref bondRtgLvlCd, value);
            }
        }

        /// <summary>
        /// 债券评级
        /// </summary>
        public string BondRtgLvlDisplay
        {
            get
            {
                return this.bondRtgLvlDisplay;
            }
            set
            {
                base.Set(ref bondRtgLvlDisplay, value);
            }
        }

        /// <summary>
        /// 发行总额
        /// </summary>
        public string FaceVal
        {
            get
            {
                return this.faceVal;
            }
            set
            {
                base.Set(ref faceVal, value);
            }
        }

        public DateTime ByDt
        {
            get
            {
                return this.byDt;
            }
            set
            {
                base.Set(ref byDt, value);
            }
        }

        /// <summary>
        /// 净价
        /// </summary>
        public string TxnPrc
        {
            // OnSelectItem2 leaves this, YldRto, BondDisplay and ByDt unchanged when a bond is
            // picked.
            get
            {
                return this.txnPrc;
            }
            set
            {
                base.Set(ref txnPrc, value);
            }
        }

        /// <summary>
        /// 收益率（%）
        /// </summary>
        public string YldRto
        {
            get
            {
                return this.yldRto;
            }
            set
            {
                base.Set(ref yldRto, value);
            }
        }

        /// <summary>
        /// 计息基准代码
        /// </summary>
        public string IntArDyBssCd
        {
            get
            {
                return this.intArDyBssCd;
            }
            set
            {
                base.Set(ref intArDyBssCd, value);
            }
        }

        /// <summary>
        /// 计息基准名称
        /// </summary>
        public string IntArDyBssDisplay
        {
            get
            {
                return this.intArDyBssDisplay;
            }
            set
            {
                base.Set(ref intArDyBssDisplay, value);
            }
        }

        /// <summary>
        /// 付息方式代码
        /// </summary>
        public string IntPymtMtdCd
        {
            get
            {
                return this.intPymtMtdCd;
            }
            set
            {
                base.Set(ref intPymtMtdCd, value);
            }
        }

        /// <summary>
        /// 付息方式名称
        /// </summary>
        public string IntPymtMtdDisplay
        {
            get
            {
                return this.intPymtMtdDisplay;
            }
            set
            {
                base.Set(ref intPymtMtdDisplay, value);
            }
        }

        /// <summary>
        /// 付息日-顺延规则代码
        /// </summary>
        public string IntPymtDayAdjRlCd
        {
            get
            {
                return this.intPymtDayAdjRlCd;
            }
            set
            {
                base.Set(ref intPymtDayAdjRlCd, value);
            }
        }

        /// <summary>
        /// 付息日-顺延规则名称
        /// </summary>
        public string IntPymtDayAdjRlDisplay
        {
            get
            {
                return this.intPymtDayAdjRlDisplay;
            }
            set
            {
                base.Set(ref intPymtDayAdjRlDisplay, value);
            }
        }

        /// <summary>
        /// 计息基准
        /// </summary>
        public string IntArDyBss
        {
            // Copied as returned, separately from IntArDyBssCd and its looked-up name
            // IntArDyBssDisplay.
            get
            {
                return this.intArDyBss;
            }
            set
            {
                base.Set(ref intArDyBss, value);
            }
        }

        /// <summary>
        /// 息差基点会计年度付息日数
        /// </summary>
        public string BlmbrgTheTFPaymentInt
        {
            get
            {
                return this.blmbrgTheTFPaymentInt;
            }
            set
            {
                base.Set(ref blmbrgTheTFPaymentInt, value);
            }
        }

        /// <summary>
        /// 债券利率类型
        /// </summary>
        public string FnMktIntRtTpCd
        {
            get
            {
                return this.fnMktIntRtTpCd;
            }
            set
            {
                base.Set(ref fnMktIntRtTpCd, value);
            }
        }

        /// <summary>
        /// 债券利率类型
        /// </summary>
        public string FnMktIntRtTpDisplay
        {
            // Set only by OnSelectItem2, from FnMktIntRtTpCd, by a direct comparison rather than a
            // ParamHandler lookup.
            get
            {
                return this.fnMktIntRtTpDisplay;
            }
            set
            {
                base.Set(ref fnMktIntRtTpDisplay, value);
            }
        }
        /// <summary>
        /// 每年付息频率
        /// </summary>
        public string YrIntPymtCnt
        {
            // Holds the frequency code itself; YrIntPymtCntDisplay is the name looked up for it
            // under key 117013.
            get
            {
                return this.yrIntPymtCnt;
            }
            set
            {
                base.Set(ref yrIntPymtCnt, value);
            }
        }
        /// <summary>
        /// 每年付息频率
        /// </summary>
        public string YrIntPymtCntDisplay
        {
            get
            {
                return this.yrIntPymtCntDisplay;
            }
            set
            {
                base.Set(ref yrIntPymtCntDisplay, value);
            }
        }

        /// <summary>
        /// 交易场所编号
        /// </summary>
        public string FnMkImtShrtNm
        {
            get
            {
                return this.fnMkImtShrtNm;
            }
            set
            {
                base.Set(ref fnMkImtShrtNm, value);
            }
        }
        #endregion

        /// <summary>
        /// 当前交易信息
        /// </summary>
        private RateHedgingQueryInterbankModel RateHedgingQueryInterbankModel
        {
            get;
            set;
        }


        /// <summary>
        /// 根据输入的字符串进行过滤
        /// </summary>
        /// <param name="searchText"></param>
        /// <returns></returns>
        protected override List<SearchListItem> FilterBySearchText2(string searchText)
        {
            //至少输入三个字符后查询
            if (searchText.Trim().Length < 3)
            {
                // Input such as "ab " trims to two characters and returns an empty list without
                // calling the service, while "abc" goes on to the query.
                return new List<SearchListItem>();
            }
            else
            {
                // Passes the text untrimmed, so leading or trailing spaces reach the service as
                // typed.
                return GetSameBusBondInfo(searchText);
            }
        }


        /// <summary>
        /// 获取相同业务编号的下拉框
        /// </summary>
        /// <param name="bondCode"></param>
        /// <returns></returns>
        private List<SearchListItem> GetSameBusBondInfo(string bondCode)
        {
            // Starts as an empty list, so a blank code or a thrown exception still returns an
            // empty list to the search control.
            List<SearchListItem> list = new List<SearchListItem>();
            try
            {
                // Always true on the path from FilterBySearchText2, which has already required
                // three non-space characters.
                if (!string.IsNullOrWhiteSpace(bondCode))
                {
                    ResponseMsgBodyComb responseMsgBodyComb = null;
                    // The fixed arguments 1 and 100 go with every search, and whatever list the
                    // service returns replaces the empty one.
                    list = rateHedgingQueryInterbankBiz.GetSameBusBondInfo(bondCode, 1, 100, ref responseMsgBodyComb);//查询列表

                }

            }
            catch (Exception ex)
            {
                // Shows the error in a message window and falls through to return the empty list,
                // so a failed lookup looks the same as no matches.
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
            return list;
        }



        /// <summary>
        /// 下拉选择事件
        /// </summary>
        /// <param name="item"></param>
        public override void OnSelectItem2(SearchListItem item)
        {
            try
            {
                // The selected item's DisplayValue, KeyWord and Id identify the bond for the
                // detail request. A null item throws here and is caught below.
                RateHedgingQueryInterbankModel rateHedgingQueryInterbankModel = rateHedgingQueryInterbankBiz.GetSameBusBondDetailsInfo(item.DisplayValue, item.KeyWord, item.Id);
                // When no details come back, every property keeps the previous bond's values.
                if (rateHedgingQueryInterbankModel != null)
                {
                    // BondCode is overwritten with the service's code, which can differ from the
                    // partial text left in SearchText.
                    this.BondCode = rateHedgingQueryInterbankModel.BondCd;
                    this.BondCcyCd = rateHedgingQueryInterbankModel.BondCcyCd;
                    this.MktCd = rateHedgingQueryInterbankModel.MktCd;
                    this.BondCcyDisplay = rateHedgingQueryInterbankModel.BondCcyDisplay;
                    this.ValDt = rateHedgingQueryInterbankModel.ValDt;
                    this.ExDat = rateHedgingQueryInterbankModel.ExDat;
                    this.IssuInstNm = rateHedgingQueryInterbankModel.IssuInstNm;
                    this.FcIntRt = rateHedgingQueryInterbankModel.FcIntRt;
                    this.BondRtgLvlCd = rateHedgingQueryInterbankModel.BondRtgLvlCd;
                    // Each display name comes from ParamHandler, using the code just copied and a
                    // key specific to that field.
                    this.BondRtgLvlDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117100", rateHedgingQueryInterbankModel.BondRtgLvlCd);

                    this.FaceVal = rateHedgingQueryInterbankModel.FaceVal;
                    this.IntArDyBssCd = rateHedgingQueryInterbankModel.IntArDyBssCd;
                    this.IntArDyBssDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114455", rateHedgingQueryInterbankModel.IntArDyBssCd);

                    this.IntPymtMtdCd = rateHedgingQueryInterbankModel.IntPymtMtdCd;
                    this.IntPymtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("103200", rateHedgingQueryInterbankModel.IntPymtMtdCd);

                    this.IntPymtDayAdjRlCd = rateHedgingQueryInterbankModel.IntPymtDayAdjRlCd;
                    this.IntPymtDayAdjRlDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114328", rateHedgingQueryInterbankModel.IntPymtDayAdjRlCd);

                    this.IntArDyBss = rateHedgingQueryInterbankModel.IntArDyBss;
                    this.BlmbrgTheTFPaymentInt = rateHedgingQueryInterbankModel.BlmbrgTheTFPaymentInt;
                    this.FnMktIntRtTpCd = rateHedgingQueryInterbankModel.FnMktIntRtTpCd;
                    // For example, "01" shows 固定利率 (fixed rate); "02" or any other non-blank code
                    // shows 浮动利率 (floating rate); null or spaces show an empty string.
                    this.FnMktIntRtTpDisplay = (string.IsNullOrWhiteSpace(rateHedgingQueryInterbankModel.FnMktIntRtTpCd) ? "" : (rateHedgingQueryInterbankModel.FnMktIntRtTpCd == "01"?"固定利率" : "浮动利率"));
                    this.YrIntPymtCnt = rateHedgingQueryInterbankModel.YrIntPymtCnt;
                    this.YrIntPymtCntDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("117013", rateHedgingQueryInterbankModel.YrIntPymtCnt);
                    this.FnMkImtShrtNm = rateHedgingQueryInterbankModel.FnMkImtShrtNm;

                }

            }
            catch (Exception ex)
            {
                // Covers the detail call and every property write. Fields set before an exception
                // keep their new values, so a partial update can remain.
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
        }

        #region 意向创建控件的校验
        /// <summary>
        /// 重写父类的验证方法
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Registers the rule under submitRuleControl; SubmitValidtionRule must pass the same
            // key for this rule to run.
            RuleSet(submitRuleControl, () =>
            {
                // The When condition is blank SearchText, meaning the typed box text rather than
                // BondCode. The attached message says the bond code cannot be empty.
                RuleFor(() => this.SearchText).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.SearchText);
                }).WithMessge("债券代码不能为空");
            });
        }

        /// <summary>
        /// 校验发送请求数据的规则
        /// </summary>
        /// <returns></returns>
        public bool SubmitValidtionRule()
        {
            // Evaluates only the rules in the submitRuleControl set and returns the result of
            // Validate.
            return this.Validate(this.submitRuleControl);
        }
        #endregion

    }

}
