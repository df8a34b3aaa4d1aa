/*
 * Loads the company's foreign-exchange advisory reports and turns one report into display rows and
 * advice text. GetIntlgIvsCnsltRptLst lists the generated reports. GetIntlgIvsCnsltRpt then caches
 * one report's detail in curIvsCnsltRpt. The currency list, analysis rows and advice text are all
 * derived from that cached report, so they return empty results until it has been loaded for the
 * same report ID. History prices and the market description are fetched per currency, paired
 * against CNY. Each service call catches its exception, reports it through ExManager with a
 * message window, and returns the default value.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551Z007;
using Allemex.Communication.VO.P8.A0551Z008;
using Allemex.Communication.VO.P8.A0551Z018;
using Allemex.Communication.VO.P8.A0551Z024;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.ForeignHelper;

namespace Velritor.Plugin.Foreign.Bll.Business
{
    /// <summary>
    /// 外汇投资报告业务类
    /// </summary>
    public class ForeginInvestReportBiz
    {
        /// <summary>
        /// ParamHandler
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// 当前查看智能投顾报告
        /// </summary>
        private ResponseA0551Z007 curIvsCnsltRpt;

        /// <summary>
        /// 当前查看智能投顾报告 外币历史价格
        /// </summary>
        private ResponseA0551Z024 curIvsCnsltRptHistoryPrice;

        /// <summary>
        /// 初始化
        /// </summary>
        public ForeginInvestReportBiz()
        {
            // Both fields start as empty responses rather than null, so a new instance holds no
            // loaded report and the Cur methods return empty results until GetIntlgIvsCnsltRpt
            // succeeds.
            this.curIvsCnsltRpt = new ResponseA0551Z007();
            this.curIvsCnsltRptHistoryPrice = new ResponseA0551Z024();
        }

        /// <summary>
        /// 查询已生成智能投顾报告ID
        /// </summary>
        /// <returns></returns>
        public List<IntlgIvsCnsltRpt> GetIntlgIvsCnsltRptLst()
        {
            // Stays empty when the call throws or the response has no group, so callers get a list
            // rather than null on these paths.
            var lst = new List<IntlgIvsCnsltRpt>();
            try
            {
                var request = new RequestA0551Z008();
                // The query is scoped to the company currently selected in Environments.
                request.CstID = Environments.Instance.CurCompany.CompanyId;

                IForeginInvestReportBllService service = new ForeginInvestReportBllService();
                var response = service.QueryIvsCnsltRptLstByCstIDFrnCyCcyCd(request);
                if (response != null && response.IntlgIvsCnsltRptGroup != null && response.IntlgIvsCnsltRptGroup.Count > 0)//成功
                {
                    lst = response.IntlgIvsCnsltRptGroup;
                }
            }
            catch (System.Exception ex)
            {
                // After the error is shown, execution falls through and the empty list is
                // returned.
                ExManager.ProcessException(ex, "查询已生成智能投顾报告失败", new ExceptonMessageWindow());
            }
            return lst;
        }

        /// <summary>
        /// 查询投顾报告明细
        /// </summary>
        /// <param name="intlgIvsCnsltRptID">报告ID</param>
        public bool GetIntlgIvsCnsltRpt(string intlgIvsCnsltRptID)
        {
            // Stays false on a null response or an exception; curIvsCnsltRpt then keeps whatever
            // report was loaded before.
            bool rs = false;

            try
            {
                var request = new RequestA0551Z007();
                request.IntlgIvsCnsltRptID = intlgIvsCnsltRptID;

                IForeginInvestReportBllService service = new ForeginInvestReportBllService();
                var response = service.QueryIvsCnsltRptByIvsCnsltRptID(request);
                if (response != null)
                {
                    // Replaces the cached report that GetCurIvsCnsltRptCcy,
                    // GetCurIvsCnsltRptFXEsrAnlModel and GetInvestConsultantDsc read.
                    this.curIvsCnsltRpt = response;
                    rs = true;
                }
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, "查询智能投顾报告失败", new ExceptonMessageWindow());
            }
            return rs;
        }

        /// <summary>
        /// 获取当前投顾报告的币种列表
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        /// <returns></returns>
        public List<Param> GetCurIvsCnsltRptCcy(string intlgIvsCnsltRptID)
        {
            List<Param> lst = new List<Param>();
            // Items are produced only when the cached report carries the requested ID and has at
            // least one currency group; otherwise the list is empty.
            if (this.curIvsCnsltRpt.IntlgIvsCnsltRptID == intlgIvsCnsltRptID && (this.curIvsCnsltRpt != null) && (this.curIvsCnsltRpt.CcyCdGroup != null)
                && (this.curIvsCnsltRpt.CcyCdGroup.Count > 0))
            {
                 foreach (RptCcyCd ccy in this.curIvsCnsltRpt.CcyCdGroup)
                 {
                     // Adds one Param per currency group, in report order, using the same "106784"
                     // source entity that GetInvestConsultantDsc uses to look up the currency
                     // name.
                     lst.Add(handler.GetParamBySrcEntIdAndVal("106784", ccy.FrnCyCcyCd));
                 }
            }
            return lst;
        }

        /// <summary>
        /// 获取当前投顾报告币种的投顾分析
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        /// <param name="frnCyCcyCd"></param>
        /// <returns></returns>
        public List<FXEsrAnlModel> GetCurIvsCnsltRptFXEsrAnlModel(string intlgIvsCnsltRptID, string frnCyCcyCd)
        {
            var rs = new List<FXEsrAnlModel>();
            if (this.curIvsCnsltRpt.IntlgIvsCnsltRptID == intlgIvsCnsltRptID && (this.curIvsCnsltRpt != null) && (this.curIvsCnsltRpt.CcyCdGroup != null)
                && (this.curIvsCnsltRpt.CcyCdGroup.Count > 0))
            {
                // Only the first group whose code matches is used; if none matches, the result is
                // empty.
                var ccy = this.curIvsCnsltRpt.CcyCdGroup.FirstOrDefault(n => n.FrnCyCcyCd == frnCyCcyCd);
                if (ccy != null && (ccy.FXEsrAnlGroup != null) && (ccy.FXEsrAnlGroup.Count > 0))
                {
                    // Seq numbers only the rows that are kept. It is incremented before the
                    // zero-amount check and decremented when a row is skipped, so the kept rows
                    // get 0, 1, 2… with no gaps.
                    int Seq = 0;
                    foreach (var fx in ccy.FXEsrAnlGroup)
                    {
                        // Records with RcrdIdr "3" never produce a row.
                        if (fx.RcrdIdr != "3")
                        {                          
                            var model = Mapper.Map<FXEsrAnl, FXEsrAnlModel>(fx);
                            model.Seq = Seq;
                            Seq++;

                            // A row without a start date is labelled as a summary plus its
                            // business type: "01" shows 结汇 and any other code shows 购汇.
                            if (string.IsNullOrEmpty(fx.TxnSrtDt))
                            {
                                model.TxnSrtDtFmt = "汇总（" + (fx.FnMktBsnTpCd == "01" ? "结汇" : "购汇") + "）"; 
                            }
                            else
                            {
                                model.TxnSrtDtFmt = fx.TxnSrtDt.Convert2DateTime().ToString("yyyy/MM/dd");
                            }
                            if (string.IsNullOrEmpty(fx.TxnTmDt))
                            {
                                model.TxnTmDtFmt = "";
                            }
                            else
                            {
                                model.TxnTmDtFmt = fx.TxnTmDt.Convert2DateTime().ToString("yyyy/MM/dd");
                            }
                            // kv is +1 for "01" and -1 otherwise. It signs only the
                            // IntlgIvsCnsltPlHdgAmt and IntlgIvsCnsltPlAddAmt strings; the *Fmt
                            // strings stay unsigned. For example, an add amount of 1000 with code
                            // "02" gives "-1,000.00" and "1,000.00".
                            var kv = fx.FnMktBsnTpCd == "01"?1:-1;
                            var CFAmt = fx.CFAmt.Object2Decimal(0);
                            var AlrdyLockCFAmt = fx.AlrdyLockCFAmt.Object2Decimal(0);
                            // RcrdIdr "2" rows whose cash-flow and locked amounts are both zero
                            // are dropped. This matches the rows GetInvestConsultantDsc skips.
                            if (CFAmt == 0 && AlrdyLockCFAmt == 0 && fx.RcrdIdr == "2")
                            {
                                Seq--;
                                continue;
                            }
                            // N2 uses the current culture, so for example 1234.5 becomes
                            // "1,234.50". Each colour is derived from the formatted string, not
                            // from the decimal.
                            model.CFAmtFmt = string.Format("{0:N2}", CFAmt);
                            model.CFAmtFmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(model.CFAmtFmt);
                            model.AlrdyLockCFAmtFmt = string.Format("{0:N2}", AlrdyLockCFAmt);
                            model.AlrdyLockCFAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(model.AlrdyLockCFAmtFmt);
                            model.EsrAmtFmt = string.Format("{0:N2}", fx.EsrAmt.Object2Decimal(0));
                            model.EsrAmtFmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(model.EsrAmtFmt);
                            model.FnMktBsnTpVal = fx.FnMktBsnTpCd == "01" ? "结汇" : "购汇";
                            model.IntlgIvsCnsltPlHdgAmtFmt = string.Format("{0:N2}", fx.IntlgIvsCnsltPlHdgAmt.Object2Decimal(0));
							// A non-zero amount is prefixed with the business type, for example
							// "购汇 500.00"; zero shows as the bare "0.00".
							if(fx.IntlgIvsCnsltPlHdgAmt.Object2Decimal(0) != 0)
							{
								model.IntlgIvsCnsltPlHdgAmtFmtBsnTp = model.FnMktBsnTpVal + " " + model.IntlgIvsCnsltPlHdgAmtFmt;
							}
							else
							{
								model.IntlgIvsCnsltPlHdgAmtFmtBsnTp = model.IntlgIvsCnsltPlHdgAmtFmt;
							}
                            model.IntlgIvsCnsltPlHdgAmt = string.Format("{0:N2}", fx.IntlgIvsCnsltPlHdgAmt.Object2Decimal(0)*kv);
                            // The colour here is taken from the signed string, so it can differ
                            // from the colour of the unsigned *Fmt value.
                            model.IntlgIvsCnsltPlHdgAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(model.IntlgIvsCnsltPlHdgAmt);
                            model.IntlgIvsCnsltPlAddAmtFmt = string.Format("{0:N2}", fx.IntlgIvsCnsltPlAddAmt.Object2Decimal(0));
                            model.IntlgIvsCnsltPlAddAmtColor = ForeignHelper.ForeignHelper.Instance.TextColorValue(model.IntlgIvsCnsltPlAddAmtFmt);
							if(fx.IntlgIvsCnsltPlAddAmt.Object2Decimal(0) != 0)
							{
								model.IntlgIvsCnsltPlAddAmtFmtBsnTp = model.FnMktBsnTpVal + " " + model.IntlgIvsCnsltPlAddAmtFmt;
							}
							else
							{
								model.IntlgIvsCnsltPlAddAmtFmtBsnTp = model.IntlgIvsCnsltPlAddAmtFmt;
							}
                            model.IntlgIvsCnsltPlAddAmt = string.Format("{0:N2}", fx.IntlgIvsCnsltPlAddAmt.Object2Decimal(0) * kv);

                            
                            rs.Add(model);
                        }
                    }
                }
            }
            return rs;
        }

        /// <summary>
        /// 查询历史价格走势
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        /// <param name="ccy"></param>
        /// <returns></returns>
        public List<TxnDtPrc> GetHistoryPrice(string intlgIvsCnsltRptID, string ccy)
        {
            var lst = new List<TxnDtPrc>();
            try
            {
                var request = new RequestA0551Z024();
                request.IntlgIvsCnsltRptID = intlgIvsCnsltRptID;
                // The pair name is the currency code plus "/CNY"; for example, "USD" gives
                // "USD/CNY".
                request.CcyPairEngShtNm = ccy + "/CNY";

                IForeginInvestReportBllService service = new ForeginInvestReportBllService();
                var response = service.QueryHistoryPriceByIvsCnsltRptID(request);
                if (response != null && response.CcyPairEngShtNmGroup != null && response.CcyPairEngShtNmGroup.Count > 0)//成功
                {
                    // Only the first pair group is used, and its list is returned directly rather
                    // than copied.
                    var model = response.CcyPairEngShtNmGroup[0];
                    if (model != null && model.TxnDtGroup != null && model.TxnDtGroup.Count > 0)
                    {
                        lst = model.TxnDtGroup;
                        for (int i = 0; i < lst.Count; i++)
                        {
                            // Seq is written into the response's own elements as their index, 0 to
                            // Count-1.
                            lst[i].Seq = i;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, "查询历史价格走势失败", new ExceptonMessageWindow());
            }
            return lst;
        }

        /// <summary>
        /// 查询外汇汇率市场描述
        /// </summary>
        /// <returns></returns>
        public PrcTrndDsc GetPrcTrndDscByCcyEnNm(string CcyEnNm)
        {
            // This empty instance is returned only if the response is null or the call fails. When
            // the group has entries but none matches, FirstOrDefault yields null.
            PrcTrndDsc rs = new PrcTrndDsc();
            try
            {
                RequestA0551Z018 request = new RequestA0551Z018();
                request.CcyPairEngShtNm = CcyEnNm + "/CNY";

                IForeginInvestReportBllService service = new ForeginInvestReportBllService();
                var response = service.QueryCcyPairBsnDscByCcyPair(request);
                if (response != null && response.PrcTrndDscGroup.Count > 0)//成功
                {
                    // Matches on the first three characters of the pair name; for example,
                    // "USD/CNY" matches CcyEnNm "USD".
                    rs = response.PrcTrndDscGroup.FirstOrDefault(n => n.CcyPairEngShtNm.Substring(0,3) == CcyEnNm);
                }
            }
            catch (System.Exception ex)
            {
                ExManager.ProcessException(ex, "查询历史价格走势描述失败", new ExceptonMessageWindow());
            }
            return rs;
        }

        /// <summary>
        /// 获取当前投顾报告币种的投顾意见
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        /// <param name="frnCyCcyCd"></param>
        /// <returns></returns>
        public string GetInvestConsultantDsc(string intlgIvsCnsltRptID, string frnCyCcyCd)
        {
            string Dsc = "";
			// Returns "" unless the cached report matches the ID and has currency groups. When it
			// does match, the greeting and the introductory paragraph are included even if the
			// currency itself is not found.
			if( this.curIvsCnsltRpt != null && this.curIvsCnsltRpt.IntlgIvsCnsltRptID == intlgIvsCnsltRptID && (this.curIvsCnsltRpt.CcyCdGroup != null)
                && (this.curIvsCnsltRpt.CcyCdGroup.Count > 0))
            {
				Dsc += "尊敬的客户: \r\n";
				Dsc += "根据贵公司的风险偏好以及目前市场的波动情况,目前贵公司存在一定的外汇风险敞口,贵公司可考虑逐步增加套期保值金额，基于贵公司未来现金流，建议贵公司在下列期限增加套期保值金额：\r\n";
                var ccy = this.curIvsCnsltRpt.CcyCdGroup.FirstOrDefault(n => n.FrnCyCcyCd == frnCyCcyCd);
				if(ccy != null && ccy.FXEsrAnlGroup != null)
				{
				    // Display name for the currency code. It fills the {0} unit placeholder in
				    // every sentence below.
				    string ccyVal = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", ccy.FrnCyCcyCd);//币种
					foreach (var fx in ccy.FXEsrAnlGroup)
					{
						// Only RcrdIdr "2" records produce sentences, the same records the
						// analysis rows filter for zero amounts.
						if(fx.RcrdIdr == "2")
						{
							// All four amounts are made absolute, so the direction comes only from
							// the 结汇 or 购汇 wording and never from the sign.
							decimal item = Math.Abs(fx.CFAmt.Object2Decimal(0));//需求敞口
							decimal item1 = Math.Abs(fx.AlrdyLockCFAmt.Object2Decimal(0));//已锁定的现金流
							decimal item2 = Math.Abs(fx.IntlgIvsCnsltPlAddAmt.Object2Decimal(0));//新增套保
							decimal item3 = Math.Abs(fx.IntlgIvsCnsltPlHdgAmt.Object2Decimal(0));//总计套保
							if(item == 0 && item1 == 0)
							{
								continue;
							}
							// With no added hedge, the sentence advises keeping the current ratio.
							// Otherwise it names item2 as the amount to add and item3 as the
							// resulting locked total, for example adding 200.00 to reach 700.00.
							if(item2 == 0)
							{
								Dsc += string.Format("贵公司有{1}{0}的{2}需求，目前已锁定的现金流为{3}{0}，可以维持目前的套保比例。\r\n", ccyVal, string.Format("{0:N2}", item), fx.FnMktBsnTpCd == "01" ? "结汇" : "购汇", string.Format("{0:N2}", item1));
							}
							else
							{
								Dsc += string.Format("贵公司有{1}{0}的{2}需求，目前已锁定的现金流为{3}{0}，建议增加{2}{4}{0}，操作后锁定现金流增加至{5}{0}。\r\n", ccyVal, string.Format("{0:N2}", item), fx.FnMktBsnTpCd == "01" ? "结汇" : "购汇", string.Format("{0:N2}", item1), string.Format("{0:N2}", item2), string.Format("{0:N2}", item3));
							}
						}
					}
				}
            }
            return Dsc;
        }
    }
}
