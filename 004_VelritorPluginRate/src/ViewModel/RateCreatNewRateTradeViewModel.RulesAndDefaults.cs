/*
 * Sets up the lookup tables and the opening defaults for a rate trade entry screen.
 * InitAssemblyRules fills three string-keyed tables with JSON text: one keyed by index name, one
 * keyed by currency, and a smaller currency table for overnight indices. ViewLoaded loads accounts
 * before it sets defaults, because SetInitValue copies the margin account list that the loading
 * step builds. It then picks USD as the notional currency, builds the current trade info only when
 * IsInitLoad is false, and always ends with Skip. Most defaults are chosen by matching a display
 * name (ParmNm) in a parameter list.
 */
using Velritor.Plugin.Rate.Model;
using Allemex.Communication;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P1.P1030C006;
using Allemex.Communication.VO.P1.P1030C007;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Extension;
using Allemex.Common.StaticData;
using Allemex.Core;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows;
namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 点金利率掉期视图模型
    /// </summary>
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 初始化利率组装规则
        /// </summary>
        private void InitAssemblyRules()
        {
            // Each index name maps to a JSON object with keys #1 to #9, and every value is a
            // string, including the numeric #3 (2, 0, 1 or 5 in these tables), so readers must
            // parse it. These are Add calls, not indexer writes, so on a Dictionary a second run
            // over the same instance throws on the first repeated key.
            AssemblyRuleDic.Add("USD 1M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("USD 3M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("USD 6M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("GBP 1M LIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"伦敦\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("GBP 3M LIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"伦敦\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("GBP 6M LIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"伦敦\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CHF 1M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"月\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CHF 3M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CHF 6M LIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"半年\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("JPY 1M LIBOR", "{\"#1\":\"A/365F ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("JPY 3M LIBOR", "{\"#1\":\"A/365F ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("JPY 6M LIBOR", "{\"#1\":\"A/365F ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"伦敦\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("EUR 1M EURIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"TARGET\",\"#5\":\"月\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("EUR 3M EURIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"TARGET\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("EUR 6M EURIBOR", "{\"#1\":\"30/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"2\",\"#4\":\"TARGET\",\"#5\":\"半年\",\"#6\":\"按年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("HKD 1M HIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"香港\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("HKD 3M HIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"香港\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("HKD 6M HIBOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"香港\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CNY 3M SHIBOR", "{\"#1\":\"A/360 NAFMII\",\"#2\":\"A/360 NAFMII\",\"#3\":\"1\",\"#4\":\"北京\",\"#5\":\"季\",\"#6\":\"按季\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CNY 7D REPO", "{\"#1\":\"A/365 NAFMII\",\"#2\":\"A/365 NAFMII\",\"#3\":\"1\",\"#4\":\"北京\",\"#5\":\"周\",\"#6\":\"按季\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"复利\"}");
            AssemblyRuleDic.Add("CNY 12M LPR", "{\"#1\":\"A/365 NAFMII\",\"#2\":\"A/365 NAFMII\",\"#3\":\"1\",\"#4\":\"北京\",\"#5\":\"季\",\"#6\":\"按季\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("AUD 1M BBSW", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"悉尼\",\"#5\":\"月\",\"#6\":\"按季\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("AUD 3M BBSW", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"悉尼\",\"#5\":\"季\",\"#6\":\"按季\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("AUD 6M BBSW", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"悉尼\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CAD 1M CDOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"多伦多\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CAD 3M CDOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"多伦多\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CAD 6M CDOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"多伦多\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 1M BKBM BID", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 3M BKBM BID", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 6M BKBM BID", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 1M BKBM FRA", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 3M BKBM FRA", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 6M BKBM FRA", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 1M BKBM OFFER", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 3M BKBM OFFER", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按季\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("NZD 6M BKBM OFFER", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"0\",\"#4\":\"惠灵顿\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("SGD 1M SOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"2\",\"#4\":\"新加坡、伦敦\",\"#5\":\"月\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("SGD 3M SOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"2\",\"#4\":\"新加坡、伦敦\",\"#5\":\"季\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("SGD 6M SOR", "{\"#1\":\"A/A ISDA\",\"#2\":\"A/A ISDA\",\"#3\":\"2\",\"#4\":\"新加坡、伦敦\",\"#5\":\"半年\",\"#6\":\"按半年\",\"#7\":\"按半年\",\"#8\":\"单利\",\"#9\":\"单利\"}");

            // The five overnight entries all use "5" for #3, 季 for #5 and 按年 for #6 and #7. Their
            // keys are the exact names that CcyNewRateDic refers to in its #3, so renaming one
            // here means renaming it there too.
            AssemblyRuleDic.Add("USD ON SOFR", "{\"#1\":\"A/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"5\",\"#4\":\"U.S.Government Securities\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("EUR ON ESTR", "{\"#1\":\"A/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"5\",\"#4\":\"TARGET\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("GBP ON SONIA", "{\"#1\":\"A/365F ISDA\",\"#2\":\"A/365F ISDA\",\"#3\":\"5\",\"#4\":\"伦敦\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("JPY ON TONAR", "{\"#1\":\"A/365F ISDA\",\"#2\":\"A/365F ISDA\",\"#3\":\"5\",\"#4\":\"东京\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按年\",\"#8\":\"单利\",\"#9\":\"单利\"}");
            AssemblyRuleDic.Add("CHF ON SARON", "{\"#1\":\"A/360 ISDA\",\"#2\":\"A/360 ISDA\",\"#3\":\"5\",\"#4\":\"苏黎世\",\"#5\":\"季\",\"#6\":\"按年\",\"#7\":\"按年\",\"#8\":\"单利\",\"#9\":\"单利\"}");

            // Every currency maps to #1, a comma-separated calendar list that always starts with
            // 北京, and to #2 and #3, which are index names. Each of those names is a key in
            // AssemblyRuleDic, so a lookup from currency to index rules resolves. For example,
            // "EUR" gives #2 "EUR 6M EURIBOR" and #3 "EUR 3M EURIBOR", and both exist above. For
            // most currencies #2 and #3 are the same index.
            CcyDic.Add("CNY", "{\"#1\":\"北京\",\"#2\":\"CNY 7D REPO\",\"#3\":\"CNY 12M LPR\"}");
            CcyDic.Add("USD", "{\"#1\":\"北京,纽约\",\"#2\":\"USD 3M LIBOR\",\"#3\":\"USD 3M LIBOR\"}");
            CcyDic.Add("EUR", "{\"#1\":\"北京,TARGET\",\"#2\":\"EUR 6M EURIBOR\",\"#3\":\"EUR 3M EURIBOR\"}");
            CcyDic.Add("JPY", "{\"#1\":\"北京,东京\",\"#2\":\"JPY 6M LIBOR\",\"#3\":\"JPY 3M LIBOR\"}");
            CcyDic.Add("HKD", "{\"#1\":\"北京,香港\",\"#2\":\"HKD 3M HIBOR\",\"#3\":\"HKD 3M HIBOR\"}");
            CcyDic.Add("GBP", "{\"#1\":\"北京,伦敦\",\"#2\":\"GBP 6M LIBOR\",\"#3\":\"GBP 3M LIBOR\"}");
            CcyDic.Add("AUD", "{\"#1\":\"北京,悉尼\",\"#2\":\"AUD 3M BBSW\",\"#3\":\"AUD 3M BBSW\"}");
            CcyDic.Add("CAD", "{\"#1\":\"北京,多伦多\",\"#2\":\"CAD 3M CDOR\",\"#3\":\"CAD 3M CDOR\"}");
            CcyDic.Add("CHF", "{\"#1\":\"北京,苏黎世\",\"#2\":\"CHF 6M LIBOR\",\"#3\":\"CHF 6M LIBOR\"}");
            CcyDic.Add("SGD", "{\"#1\":\"北京,新加坡\",\"#2\":\"SGD 3M SOR\",\"#3\":\"SGD 3M SOR\"}");
            CcyDic.Add("NZD", "{\"#1\":\"北京,惠灵顿,奥克兰\",\"#2\":\"NZD 3M BKBM FRA\",\"#3\":\"NZD 3M BKBM FRA\"}");

            // This table has no #2 entry. Its #3 names an overnight index from AssemblyRuleDic,
            // and #4 holds a numeric code kept as a string. Only five currencies appear here, so a
            // lookup for CNY, HKD or the others must handle a missing key.
            CcyNewRateDic.Add("USD", "{\"#1\":\"北京,纽约\",\"#3\":\"USD ON SOFR\",\"#4\":\"1300021\"}");
            CcyNewRateDic.Add("EUR", "{\"#1\":\"北京,TARGET\",\"#3\":\"EUR ON ESTR\",\"#4\":\"1300025\"}");
            CcyNewRateDic.Add("JPY", "{\"#1\":\"北京,东京\",\"#3\":\"JPY ON TONAR\",\"#4\":\"1300024\"}");
            CcyNewRateDic.Add("GBP", "{\"#1\":\"北京,伦敦\",\"#3\":\"GBP ON SONIA\",\"#4\":\"1300022\"}");
            CcyNewRateDic.Add("CHF", "{\"#1\":\"北京,苏黎世\",\"#3\":\"CHF ON SARON\",\"#4\":\"1300023\"}");
        }

        #region 重写父类方法
        /// <summary>
        /// Runs when the view loads. It fills accounts and defaults first, then sets the notional
        /// currency, then the trade info, then Skip, in that fixed order.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // GetCurrencyAccountLst must come before SetInitValue, because SetInitValue builds
            // CstAccNoLst from MarginAccountLst. Reversing the two would copy an unset or stale
            // list.
            SafeLoadOperation(() =>
            {
                GetCurrencyAccountLst();
                SetInitValue();
            });
            // This runs outside the SafeLoadOperation wrapper. If no entry in NmlPnpCcyCdLst has
            // ParmEngNm "USD", FirstOrDefault returns null and the notional currency stays
            // unselected.
            NmlPnpCcyCd = NmlPnpCcyCdLst.FirstOrDefault((n) => { return n.ParmEngNm == "USD"; });//名义本金币种默认USD
            // SetInitValue has already run by this point, so the AcMns it computed came from
            // whatever CurTradeInfo held before this call.
            if (!IsInitLoad)
            {
                SetCurTradeInfo();//初始化当前交易信息
            }
            // Skip runs on every load, whether or not IsInitLoad is set.
            Skip();//设置初始化主体
        }
        /// <summary>
        /// Pulls the account list from RateTradeBiz, gives each account a display name, then splits
        /// the list by settlement account type code into margin and settlement lists.
        /// </summary>
        private void GetCurrencyAccountLst()
        {
            CurrencyAccountLst = RateTradeBiz.GetCurrencyAccountLst();
            // The display name is built as ID, name and currency name joined by "-". For example,
            // an account with ID A1, name Main and a currency code that the parameter table maps
            // to 美元 becomes "A1-Main-美元". The names are set before the FindAll calls below, so the
            // filtered lists show them too.
            CurrencyAccountLst.ForEach(n => n.AccFullNm = n.AccID + "-" + n.AccNm + "-" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", n.CcyCd));//保证金账户完整名称
            // FindAll returns new lists. An account whose type code is not 12, 14 or 16 appears
            // only in CurrencyAccountLst.
            MarginAccountLst = CurrencyAccountLst.FindAll(n => n.SetlAccTpCd == "12");//保证金账户
            SettlementAccountLst = CurrencyAccountLst.FindAll(n =>n.SetlAccTpCd == RateConstant.ACCOUNT_SETTLEMENT_SetlAccTpCd_14||
                                                            n.SetlAccTpCd==RateConstant.ACCOUNT_SETTLEMENT_SetlAccTpCd_16);//交易账户   
        }
        /// <summary>
        /// Sets the opening state of the form. Each lookup by ParmNm yields null when no list item
        /// has that name.
        /// </summary>
        private void SetInitValue()//默认值初始化
        {
            // The exposure area is shown only outside the IsSmBsn mode.
            IsShowExposure = !IsSmBsn;
            TradeDirectLeft = TradeDirectLst.FirstOrDefault((n) => { return n.ParmNm == "本方支付"; });
            // The direction handler is called right after the default is assigned, so fields that
            // depend on direction are set before the steps below.
            OnTradeDirectLeftChangeAction();
            // The amount is stored as an already formatted string with thousands separators and
            // two decimals.
            BOPNmlPnAmt = "10,000,000.00";
            AmrzInd = AmrzIndLst.FirstOrDefault((n) => { return n.ParmNm == "否"; });
            AmrzTpCd = AmrzTpCdLst.FirstOrDefault((n) => { return n.ParmNm == "按金额"; });
            IsShowAmrzPnAmt = true;
            ValDtX = "2";
            ExDatX = "5";
            // The handler runs only after both ValDtX and ExDatX hold their defaults, so it sees
            // "2" and "5" together.
            OnValDtXChangeAction();
            StubLoCd = StubLoCdLst.FirstOrDefault((n) => { return n.ParmNm == "开始"; });
            FnMkTnEnqyMtdCd = FnMkTnEnqyMtdCdLst.FirstOrDefault((n) => { return n.ParmNm == "固定利率"; });
            FnMktClntEndTxnModCd = FnMktClntEndTxnModCdLst.FirstOrDefault((n) => { return n.ParmNm == "询价交易"; });
            IsEnquiry = true;
            FnMktClntEdEBADtMtdCd = FnMktClntEdEBADtMtdCdLst.FirstOrDefault((n) => { return n.ParmNm == "当日有效"; });
            // When CurTradeInfo is null, the null-conditional yields null, which is passed to
            // Object2Decimal along with decimal.Zero. The value is then scaled by 10000 and turned
            // into a string. For example, 0.5 becomes 5000.0 because decimal keeps the scale, so
            // the text is "5000.0".
            AcMns = (CurTradeInfo?.EnterpriseHedgeAcMns).Object2Decimal(decimal.Zero) *10000 + "";//18104656-企业套期保值账户敞口控制
            // The IsSmBsn mode sets both interest-day adjustment flags to 是, and any other mode
            // sets both to 否.
            if (IsSmBsn)
            {
                IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault((n) => { return n.ParmNm == "是"; });
                IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault((n) => { return n.ParmNm == "是"; });
            }
            else
            {
                IntArDyExDyAdjInLeft = IntArDyExDyAdjInLst.FirstOrDefault((n) => { return n.ParmNm == "否"; });
                IntArDyExDyAdjInRight = IntArDyExDyAdjInLst.FirstOrDefault((n) => { return n.ParmNm == "否"; });
            }
            IntClMtdCdLeft = IntClMtdCdLst.FirstOrDefault((n) => { return n.ParmNm == "单利"; });
            IntClMtdCdRight = IntClMtdCdLst.FirstOrDefault((n) => { return n.ParmNm == "单利"; });
            // Unlike the fields above, these two keep a value that is already set and fall back to
            // the named default only when they are null.
            PyHolRlCd = PyHolRlCd ?? PyHolRlCdLst.FirstOrDefault((n) => { return n.ParmNm == "遇假日顺延且不延至下月"; });
            CostDrcCd = CostDrcCd ?? CostDrcCdLst.FirstOrDefault((n) => { return n.ParmNm == "本方支付"; });

            EpnsAmt = "0.00";//保证金额度
            DlayDys = "2";//延期天数
            IsMrgn = true;//是否保证金
            // The default margin type 活期 goes together with IsFixed false two lines below.
            SelectedMrgnType = MrgnTypeLst.FirstOrDefault((n) => { return n.ParmNm == "活期"; });//保证金账户类型键 定期 活期
            IsFixed = false;//是否定期
            // The collection is a fresh ObservableCollection filled from MarginAccountLst. Later
            // changes to either list do not touch the other list's membership.
            CstAccNoLst = new ObservableCollection<CurrencyAccountModel>(MarginAccountLst);
            // The flag passes through false and ends as true. Whatever its setter does runs on
            // both changes, even if the flag was already true before this line.
            IsNeedPropertyChange = false;
            IsNeedPropertyChange = true;//用来可以修改固定利率区域
        }
        #endregion


    }
}
