/*
 * Tests for the parameter handler, business date cache, sign cache, Excel export and request-code
 * rules, which mostly share static or singleton state. Each test seeds that state first, through
 * CommonSeed or by setting private fields with reflection, and then asserts on the public lookups.
 * The xUnit collection keeps these tests from running in parallel with others that touch the same
 * singletons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Encrypt;
using Xunit;

namespace Velritor.Tests.Common
{
    /// <summary>
    /// Tests in the same named collection run one after another, so the reset of shared state in
    /// one test cannot race with another.
    /// </summary>
    [Collection("Common singletons")]
    public class ParamAndCodeTests
    {
        [Fact]
        public void FlowMapperFiltersAndOverridesServerParams()
        {
            CommonSeed.Params();
            // The Condition attribute filters the seeded server parameters for AlterSetting, and
            // the nested Param adds a local override for one of them.
            string file = Path.Combine(Path.GetTempPath(), "param-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file,
                "<ParamMapperPaths>" +
                "<ParamMapper FlowType=\"AlterSetting\"><Map SrcEntId=\"T01\" Condition=\"甲|丙\"><Param ParVal=\"9\" ParmNm=\"丙\" ParmEngNm=\"C-local\"/></Map></ParamMapper>" +
                "<ParamMapper FlowType=\"NoSuchFlow\"><Map SrcEntId=\"T01\" Condition=\"乙\"/></ParamMapper>" +
                "</ParamMapperPaths>");
            try
            {
                // pm_XmlPath is private, so it is set by reflection; its value is the file path,
                // then " | ", then the root element name.
                typeof(ParamHandler).GetField("pm_XmlPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(ParamHandler.Instance, file + " | ParamMapperPaths");
                ParamHandler.Instance.InitParamMapper();
            }
            finally
            {
                // The temp file is deleted right after InitParamMapper, so every assertion below
                // relies only on data already loaded into memory.
                File.Delete(file);
            }

            Assert.Equal(new[] { "甲", "乙", "丙" }, ParamHandler.Instance.GetParamBySrcEntId("T01").Select(p => p.ParmNm));
            var mapped = ParamHandler.Instance.GetParamBySrcEntId("T01", FlowType.AlterSetting);
            // Only the two names in the condition survive; the second keeps its server SeqNo "3"
            // but takes the local ParVal "9" and ParmEngNm.
            Assert.Equal(new[] { "01", "9" }, mapped.Select(p => p.ParVal));
            Assert.Equal(new[] { "1", "3" }, mapped.Select(p => p.SeqNo));
            Assert.Equal("C-local", mapped[1].ParmEngNm);
            // A flow type with no mapping returns the full list of three unfiltered params.
            Assert.Equal(3, ParamHandler.Instance.GetParamBySrcEntId("T01", FlowType.UnKnown).Count);
            Assert.Equal("乙", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("T01", "02"));
            Assert.Equal("99", ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("T01", "99"));
            Assert.Null(ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("T01", FlowType.UnKnown, "99"));
        }

        [Fact]
        public void FlowLocalParamGoesToTheMapperOfItsEntityId()
        {
            // ParamDictMap is static, so it is cleared before and after the test to keep mappers
            // from other tests out.
            ParamHandler.ParamDictMap = null;
            ParamHandler.InitInitDatas(FlowType.AlterSetting, "E1");
            ParamHandler.InitInitDatas(FlowType.AlterSetting, "E2");

            // The exact flow-and-id match finds E2's mapper; without it, SetInitDatas would fall
            // back to E1's mapper and overwrite its SrcEntId.
            ParamHandler.SetInitDatas(FlowType.AlterSetting, "E2", new Param { ParVal = "7" });

            Assert.Empty(ParamHandler.GetParams(FlowType.AlterSetting, "E1", null));
            Assert.Equal("7", ParamHandler.GetParams(FlowType.AlterSetting, "E2", null).Single().ParVal);
            ParamHandler.ParamDictMap = null;
        }

        [Fact]
        public void OneSheetExportPastTheXlsRowLimitWritesEveryRow()
        {
            var helper = new ExcelHelper<Param>();
            helper.AddColumn("Val", p => p.ParVal, (p, v) => p.ParVal = v);
            // 70000 rows is past the 65536-row limit of a legacy .xls sheet, so the export must
            // still keep every row.
            var rows = Enumerable.Range(0, 70000).Select(i => new Param { ParVal = i.ToString() }).ToList();
            string file = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                helper.ExportOneSheet(file, rows, "List");

                var back = helper.Import(file);
                Assert.Equal(70000, back.Count);
                // Checking the last row's value shows that row order survives as well as the
                // count.
                Assert.Equal("69999", back[69999].ParVal);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static object Rule(string name, string code)
        {
            return CommonSeed.Call(typeof(CommonService), name, code);
        }

        [Fact]
        public void RequestCodesPickInstitutionCryptTypeAndPoeHeaders()
        {
            Assert.Equal(true, Rule("IsThirdParty", "R4032.01.1"));
            Assert.Equal(false, Rule("IsThirdParty", "A0541ET53"));
            Assert.Equal(false, Rule("IsThirdParty", "2190"));
            Assert.Equal(CryptType.NEEC, Rule("GetCryptType", "I5.10.0.2.14.9"));
            Assert.Equal(CryptType.CATL, Rule("GetCryptType", "P5.01.1.1.24.9"));
            Assert.Equal(CryptType.GX, Rule("GetCryptType", "A0541ET53"));
            Assert.Equal(true, Rule("IsPoe", "Q5.02.1.8.1.5.2"));
            Assert.Equal(false, Rule("IsPoe", "Q5.02.1.8.1.5"));
        }

        [Fact]
        public void BusinessDateTimeJoinsBusinessDateAndClockTime()
        {
            // The business date is written straight into the cache's private field, so no server
            // call is needed.
            typeof(BusinessDateCache).GetField("_businessDateInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(BusinessDateCache.Instance, new BusinessDateInfo { BUSNDATE = "20240105" });

            string value = BusinessDateCache.Instance.GetBusnDateTime();

            Assert.Equal(14, value.Length);
            Assert.StartsWith("20240105", value);
            DateTime parsed;
            // The time part follows the clock, so it is checked only for being parseable, not for
            // its value.
            Assert.True(DateTime.TryParseExact(value, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out parsed));
        }

        [Fact]
        public void SignCacheWithNoServerAnswerGivesNoProductsInsteadOfThrowing()
        {
            CommonSeed.Signed("C-NOANSWER", null);

            Assert.Empty(SignCache.Instance.GetSignProducts("C-NOANSWER"));
            Assert.Null(SignCache.Instance.GetResponseA0541ET04("C-NOANSWER"));
        }
    }
}
