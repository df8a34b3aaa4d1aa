/*
 * Reaches the plugin's business class and its private members through reflection. Business creates
 * the capital-offer business object after making sure a current company and user exist, Params
 * writes parameter tables into the static-data cache and re-initialises ParamHandler, and Call
 * invokes private conversion methods by name. Because the tests change Environments,
 * DataCacheHandle and ParamHandler, the class sits in the "Common singletons" collection.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using Allemex.Common.Env;
using Allemex.Common.Handle;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C005;
using Newtonsoft.Json;
using Velritor.Plugin.CurrencyMarket.Model;
using Xunit;

namespace Velritor.Tests.CurrencyMarket
{
    /// <summary>
    /// 资金市场插件：画面按菜单流程名找到，推送报价按方向入列，以及业务层的代码换算规则。
    /// 视图模型与订单行（OrderListModel）继承带 WPF 字段的 BaseViewModel，Mono 下无法加载，故经业务层测试。
    /// </summary>
    [Collection("Common singletons")]
    public class CurrencyMarketTests
    {
        /// <summary>
        /// Matches instance and static members of any visibility, so private business methods and
        /// cache fields can be reached.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The plugin assembly, found from one of its model types, used to load types by full name.
        /// </summary>
        private static readonly Assembly Plugin = typeof(EdaOffer).Assembly;

        private static object Field(object target, string name)
        {
            // Looks the field up on the runtime type; an unknown name makes GetField return null,
            // and the GetValue call then throws.
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Invoke wraps any exception from the called method in a TargetInvocationException.
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>The business layer as the screens create it, for the logged-in company.</summary>
        private static object Business()
        {
            // Sets company C1 and user U1 only when no current one exists, so values left by
            // another test are kept.
            if (Environments.Instance.CurCompany == null || Environments.Instance.CurUser == null)
            {
                Environments.Instance.CurCompany = new CompanyInfo { CompanyId = "C1" };
                Environments.Instance.CurUser = new UserInfo { EntpOprId = "U1" };
            }
            // The true argument allows a non-public constructor.
            return Activator.CreateInstance(Plugin.GetType("Velritor.Plugin.CurrencyMarket.Bll.Business.CapitalOfferBusiness", true), true);
        }

        /// <summary>Stands in for the P1030C005 answer: adds these parameter tables to the cached one.</summary>
        private static void Params(string srcEntId, params string[] valAndNames)
        {
            var cache = (ConcurrentDictionary<string, StaticData>)Field(DataCacheHandle.Instance, "memCache");
            StaticData data;
            var resp = cache.TryGetValue("P1030C005", out data) ? data.Data as ResponseP1030C005 : null;
            // A missing or empty cached answer is replaced with a fresh one so groups can be added
            // to it.
            if (resp == null || resp.EntGrp == null)
            {
                resp = new ResponseP1030C005 { EntGrp = new List<EntGrp>() };
                cache["P1030C005"] = new StaticData { Data = resp, CacheTime = DateTime.Now };
            }
            var group = new EntGrp { SrcEntId = srcEntId, ParGrp = new List<Param>() };
            // valAndNames alternates value and name and needs an even length; the name fills both
            // ParmNm and ParmEngNm, and SeqNo counts pairs from 1.
            for (int i = 0; i < valAndNames.Length; i += 2)
            {
                group.ParGrp.Add(new Param { ParVal = valAndNames[i], ParmNm = valAndNames[i + 1], ParmEngNm = valAndNames[i + 1], SeqNo = (i / 2 + 1).ToString() });
            }
            // An earlier table for the same SrcEntId is replaced, not appended to.
            resp.EntGrp.RemoveAll(g => g.SrcEntId == srcEntId);
            resp.EntGrp.Add(group);
            ((ArrayList)Field(DataCacheHandle.Instance, "failTables")).Add("P1030C005");
            ParamHandler.Instance.InitData();
        }

        /// <summary>
        /// The main window parses the menu name into a FlowType and asks MEF for the panel factory
        /// exported under it. (The factories derive from a WPF-typed base that Mono cannot load.)
        /// </summary>
        [Theory]
        [InlineData("CapitalOfferComponentFactory", "CcyMarketCapitalOffer")]
        [InlineData("TransactionQueryComponentFactory", "CcyMarketHistoryOrder")]
        public void EachScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName)
        {
            // The true argument makes GetType throw when the factory type is absent instead of
            // returning null.
            FactoryExport.AssertExportedAndBuiltUnder(Plugin.GetType("Velritor.Plugin.CurrencyMarket.FlowFactory." + factory, true), flowName, "IPanelItemComponentFactory");
        }

        [Fact]
        public void PushedOffersFillTheListOfTheirDirectionWithOnlyPublishedRows()
        {
            // The first table supplies the direction names and the second the variety names looked
            // up below.
            Params("112938", "04", "逆回购", "07", "拆入");
            Params("121535", "R001", "R001");
            // Direction 04 rows sit in zyshgInGroup and the 07 row in zjcjOutGroup; D2 has
            // fndsTxnOfrAncSt 2 and is left out of the 04 list, while D1 and D3 have 1.
            var msg = "{\"fndsTxnOfrRcrdID\":\"O1\",\"cstGRP\":[\"C1\"]," +
                "\"zyshgInGroup\":[" +
                "{\"fndsTxnOfrDtlID\":\"D1\",\"fnMkTnVrtyCd\":\"R001\",\"actPrchDys\":\"1\",\"valDtStr\":\"20240105093000\",\"exDatStr\":\"20240106093000\",\"fndsTxnOfrModCd\":\"0\",\"fndsTxnOfrPrcDsc\":\"0.0235\",\"ccyCd\":\"156\",\"fndsTxnOfrAncSt\":\"1\"}," +
                "{\"fndsTxnOfrDtlID\":\"D2\",\"fndsTxnOfrModCd\":\"1\",\"fndsTxnOfrPrcDsc\":\"2.1\",\"fndsTxnOfrAncSt\":\"2\"}]," +
                "\"zjcjOutGroup\":[{\"fndsTxnOfrDtlID\":\"D3\",\"fndsTxnOfrModCd\":\"1\",\"fndsTxnOfrPrcDsc\":\"2.1\",\"fndsTxnOfrAncSt\":\"1\"}]}";
            var offer = JsonConvert.DeserializeObject<EdaOffer>(msg);
            var business = Business();

            var repo = (List<OfferQuotationModel>)Call(business, "GetOfferQuotation", offer, new List<OfferQuotationModel>(), "04");
            var row = Assert.Single(repo);
            Assert.Equal("D1", row.FndsTxnOfrDtlID);
            // ValDt keeps just the date part, while ExDatDisplay is shown with slashes.
            Assert.Equal("20240105", row.ValDt);
            Assert.Equal("2024/01/06", row.ExDatDisplay);
            // Mode 0 shows the price times 100 to two places (0.0235 as 2.35); mode 1 below shows
            // the text 2.1 as given.
            Assert.Equal(string.Format("{0:N2}", 2.35m), row.FndsTxnOfrPrcDscDisplay);
            Assert.Equal("04", row.FnMkTnDrcCd);
            Assert.Equal("逆回购", row.FnMkTnDrcCdDisplay);
            Assert.Equal("R001", row.FnMkTnVrtyCdDisplay);
            Assert.Equal("01", row.ClSpCd);

            var pullIn = (List<OfferQuotationModel>)Call(business, "GetOfferQuotation", offer, new List<OfferQuotationModel>(), "07");
            Assert.Equal("2.1", Assert.Single(pullIn).FndsTxnOfrPrcDscDisplay);
            Assert.Equal("拆入", pullIn[0].FnMkTnDrcCdDisplay);
        }

        [Theory]
        [InlineData("06", "01")]
        [InlineData("05", "04")]
        [InlineData("04", "05")]
        [InlineData("03", "03")]
        [InlineData("02", "06")]
        [InlineData("01", "02")]
        [InlineData("09", "09")]
        [InlineData("", "")]
        public void OrderStatusIsShownUnderItsDisplayKey(string status, string key)
        {
            // Codes in the mapping are remapped (06 to 01, 05 to 04, 04 to 05, 02 to 06, 01 to
            // 02); 03, 09 and empty come back unchanged.
            Assert.Equal(key, Call(Business(), "ConvertOrderKey", status));
        }

        [Fact]
        public void DirectionsAreSwappedBothWaysAndOthersKept()
        {
            var business = Business();
            // Input and expected output alternate: 03 and 04 swap, 07 and 08 swap, 05 stays.
            var pairs = new[] { "03", "04", "04", "03", "07", "08", "08", "07", "05", "05" };
            for (int i = 0; i < pairs.Length; i += 2)
            {
                Assert.Equal(pairs[i + 1], Call(business, "ConvertFnMkTnDrc", pairs[i]));
            }
            // new object[] { null } passes a single null argument instead of a null argument
            // array; null comes back.
            Assert.Null(Call(business, "ConvertFnMkTnDrc", new object[] { null }));
        }

        [Fact]
        public void CutOffTimeShowsHoursAndMinutes()
        {
            var business = Business();
            // Six digits become HH:mm; other lengths return unchanged.
            Assert.Equal("16:30", Call(business, "FormatDateTime", "163000"));
            Assert.Equal("163", Call(business, "FormatDateTime", "163"));
        }

        [Fact]
        public void VarietiesDropMiniAndDirectedOnesAndSortByFamilyThenTenor()
        {
            // DR001 and R007_mini are dropped, the second R001 is removed as a repeat, and the
            // rest sort R family first by tenor (R001, R1M, R1Y), then IBO007, OR014 and SHIBOR.
            Params("121535", "1", "R1Y", "2", "SHIBOR", "3", "R1M", "4", "IBO007", "5", "R001", "6", "R001",
                "7", "DR001", "8", "R007_mini", "9", "OR014");
            var list = (List<Param>)Call(Business(), "GetFnMkTnVrtyList", "");
            Assert.Equal(new[] { "R001", "R1M", "R1Y", "IBO007", "OR014", "SHIBOR" }, list.Select(p => p.ParmNm));
            // The kept R001 is the first entry, with value 5, not 6.
            Assert.Equal("5", list[0].ParVal);
        }

        [Fact]
        public void VarietiesAreEmptyWhenOnlyMiniAndDirectedOnesExist()
        {
            // Every entry is filtered out, so the result is an empty list rather than null.
            Params("121535", "7", "DR001", "8", "R007_mini");
            var list = (List<Param>)Call(Business(), "GetFnMkTnVrtyList", "");
            Assert.Empty(list);
        }
    }
}
