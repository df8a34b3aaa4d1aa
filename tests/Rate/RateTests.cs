/*
 * Tests the rate plugin's business and service classes directly, with no server. SignAs puts a
 * company, an operator and that company's signing flag into the process-wide Environments and
 * SignCache singletons, overwriting SignCache's private dictionaries by reflection. Each test
 * calls it first because the business classes read that state. CallPrivate reaches non-public
 * conversion methods the same way, so these tests depend on private method names and parameter
 * lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541ET62;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0551R401;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Xunit;

namespace Velritor.Tests.Rate
{
    public class RateTests
    {
        /// <summary>
        /// Signing data of one company, as the sign cache holds it after login; "1" is interbank.
        /// </summary>
        internal static void SignAs(string smBsnInd, string oprId = "OPR1")
        {
            // The company id is the same "RATE-C1" used as the key of both dictionaries below.
            Environments.Instance.CurCompany = new CompanyInfo { CompanyId = "RATE-C1" };
            Environments.Instance.CurUser = new UserInfo { EntpOprId = oprId };
            var cache = SignCache.Instance;
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            var datas = new ConcurrentDictionary<string, ResponseA0541ET04>();
            datas["RATE-C1"] = new ResponseA0541ET04 { RTGRP = new List<RTGRPInfo> { new RTGRPInfo { SmBsnInd = smBsnInd } } };
            // Replaces the whole private dictionary, so sign data left by an earlier test is
            // discarded. The company's single RTGRP entry carries the flag, "0" or "1".
            typeof(SignCache).GetField("_signDatas", flags).SetValue(cache, datas);
            var products = new ConcurrentDictionary<string, List<ProductInfo>>();
            // An empty list gives the company a product entry with no products in it.
            products["RATE-C1"] = new List<ProductInfo>();
            typeof(SignCache).GetField("_signProducts", flags).SetValue(cache, products);
        }

        private static object CallPrivate(object target, string name, params object[] args)
        {
            // Only non-public instance methods are searched. Invoke returns the result boxed, and
            // an exception raised inside the method arrives wrapped in TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        [Fact]
        public void NewTradeRequestSwapsLegsOnACopy()
        {
            // Draw-side values plus one pay-side name let the swap be traced. DrwSdFixIR 2.5 must
            // come out as PySdFixIR, PySdFtIRNm as DrwSdFtIRNm, PySdRsetFrqCd as DrwSdRsetFrqCd
            // and DrwSdIntPyFrqCd as PySdIntPyFrqCd, while CstID is copied unchanged.
            var source = new RequestA0551R401 { CstID = "C9", DrwSdFixIR = "2.5", PySdFtIRNm = "CNY 3M SHIBOR", PySdRsetFrqCd = "5", DrwSdIntPyFrqCd = "8" };
            var sent = (RequestA0551R401)CallPrivate(new RateCreatNewRateTradeBllService(), "ConvertRequestA0551R401", source);
            Assert.NotSame(source, sent);
            Assert.Equal("C9", sent.CstID);
            Assert.Equal("2.5", sent.PySdFixIR);
            // DrwSdFixIR ends up null because the source had no PySdFixIR to move across.
            Assert.Null(sent.DrwSdFixIR);
            Assert.Equal("CNY 3M SHIBOR", sent.DrwSdFtIRNm);
            Assert.Equal("5", sent.DrwSdRsetFrqCd);
            Assert.Equal("8", sent.PySdIntPyFrqCd);
            // The source still holds its draw-side rate, so the swap was made on the copy only.
            Assert.Equal("2.5", source.DrwSdFixIR);
        }

        [Fact]
        public void NotionalAndExposureFollowCurrencyRounding()
        {
            SignAs("0");
            var biz = new RateTradeBiz();
            // AgrmRsrvSnBit gives the number of decimals, two here, and CrBtModCd picks the
            // rounding mode tried in the loop.
            var ccy = new CurrencyInfoModel { AgrmRsrvSnBit = "2" };
            // With two decimals, 1.235 becomes 1.23 under mode 01 and 1.24 under modes 02 to 04.
            var cases = new Dictionary<string, decimal> { { "01", 1.23m }, { "02", 1.24m }, { "03", 1.24m }, { "04", 1.24m } };
            foreach (var c in cases)
            {
                ccy.CrBtModCd = c.Key;
                Assert.Equal(c.Value, biz.FormatBOPNmlPnAmtByNmlPnpCcyCd(ccy, 1.235m));
            }
            ccy.CrBtModCd = "04";
            // Under mode 04, 1.225 goes down to 1.22 while 1.235 went up to 1.24, which matches
            // rounding half to even.
            Assert.Equal(1.22m, biz.FormatBOPNmlPnAmtByNmlPnpCcyCd(ccy, 1.225m));
            ccy.AgrmRsrvSnBit = "x";
            // A non-numeric decimal count still yields two places, so 3.1416 becomes 3.14.
            Assert.Equal(3.14m, biz.FormatBOPNmlPnAmtByNmlPnpCcyCd(ccy, 3.1416m));

            var exposure = new RateExposureCalculateBiz();
            var yen = new CurrencyInfoModel { AgrmRsrvSnBit = "0" };
            // With zero decimals, mode 01 cuts 1234.9 down to 1234, while leaving out the mode
            // turns 1234.1 into 1235.
            Assert.Equal(1234m, exposure.FormatRskEsrByCcyCd(yen, 1234.9m, "01"));
            Assert.Equal(1235m, exposure.FormatRskEsrByCcyCd(yen, 1234.1m));
        }

        [Fact]
        public void ServerCodesMapToScreenCodes()
        {
            SignAs("1");
            var biz = new RateTradeBiz();
            // Known server codes map to screen codes, 01 to 05 and 02 to 06. An unknown code such
            // as 09 is returned as given.
            Assert.Equal("05", CallPrivate(biz, "ConvertCostDrcCd", "01"));
            Assert.Equal("06", CallPrivate(biz, "ConvertCostDrcCd", "02"));
            Assert.Equal("09", CallPrivate(biz, "ConvertCostDrcCd", "09"));
            // Market state codes follow the same rule: 084003 gives 01, 091021 gives 06, and an
            // unmapped 999999 passes through.
            Assert.Equal("01", CallPrivate(biz, "ConvertFnMktExstnStCd", "084003"));
            Assert.Equal("06", CallPrivate(biz, "ConvertFnMktExstnStCd", "091021"));
            Assert.Equal("999999", CallPrivate(biz, "ConvertFnMktExstnStCd", "999999"));

            var hedging = new RateHedgingQueryInterbankBiz();
            // A day code with the MMWW prefix becomes the day number without its leading zero plus
            // 日, so MMWW05 reads 5日. Other text is returned unchanged.
            Assert.Equal("5日", hedging.ConvertAptIntsetlDayDef("MMWW05"));
            Assert.Equal("15日", hedging.ConvertAptIntsetlDayDef("MMWW15"));
            Assert.Equal("D05", hedging.ConvertAptIntsetlDayDef("D05"));
            // 003M gives the label 按季 by default and the code 05 when the second argument is true.
            // An unmapped cycle gives an empty string in code mode but itself in label mode.
            Assert.Equal("按季", hedging.ConvertIntsetlCycEcd("003M"));
            Assert.Equal("05", hedging.ConvertIntsetlCycEcd("003M", true));
            Assert.Equal("", hedging.ConvertIntsetlCycEcd("002M", true));
            Assert.Equal("009M", hedging.ConvertIntsetlCycEcd("009M"));
        }

        [Fact]
        public void FailedApprovalQueryGivesNoResponse()
        {
            // The trading server cannot be reached here, so the approval query fails; an empty
            // response would read as "within the limit" (SndMsgRpInd unset) and skip approval.
            SignAs("0");
            Assert.Null(new RateTradeBiz().QueryApprovalInfo("USD", 1000000, new LIMITGRP { OprRlID = "1001" }));
        }

        [Fact]
        public void AccountDetailWithoutSavedRecordLoads()
        {
            SignAs("1");
            var response = new ResponseA0541K133 { SavePo = new List<SavePo>(), InFeeGroupPo = new List<InFeeGroupPo>() };
            // Empty SavePo and InFeeGroupPo lists stand for an account with no saved record. The
            // conversion must still build the model, with an empty WkCldInsnGRP.
            var detail = (RateTradeInfoModel)CallPrivate(new RateTradeBiz(), "ConvertRspA0541K133ToRateTradeInfoModel", response);
            Assert.Empty(detail.WkCldInsnGRP);
        }

        [Fact]
        public void RiskWarningTemplateKeepsItsPlaceholderAndBoldRuns()
        {
            SignAs("0");
            // The private method hands its model back through an out or ref parameter. Reflection
            // writes that value into the args array, so args[0] is read after the call.
            var args = new object[] { null };
            CallPrivate(new RateTradeBiz(), "GetRiskWarningFromXml", args);
            var model = (RiskWarningModel)args[0];
            // The top text must keep the {0} placeholder for later formatting, and the end
            // paragraphs keep their separate bold flags.
            Assert.Contains("{0}", model.TopParagraphList[0].ContentList[0].Text);
            Assert.False(model.EndParagraphList[0].ContentList[0].IsBold);
            Assert.True(model.EndParagraphList[1].ContentList[0].IsBold);
        }

        [Fact]
        public void FollowUpActionsOnlyForOpenEntrustments()
        {
            SignAs("0", "OPR1");
            var biz = new RateFollowUpBiz();
            // An entrustment in any of these five states keeps the follow-up control disabled.
            foreach (var closed in new[] { "05", "07", "10", "11", "13" })
            {
                Assert.False(biz.IsControl2Enable(closed));
            }
            Assert.True(biz.IsControl2Enable("02"));
            // A blank state also disables it, and 02 is the only open state checked.
            Assert.False(biz.IsControl2Enable(" "));
        }
    }
}
