/*
 * Checks that module groups and modules loaded into the shared module handler come out as a
 * navigation tree ordered by display sequence, with access marks derived from the company's role
 * and its signed and empowered products. It also checks that the sign cache flattens every
 * business line of a signing response into one product list. Both tests seed shared singletons
 * through CommonSeed, so the class sits in the "Common singletons" collection, whose tests xUnit
 * does not run in parallel.
 */
using System.Collections.Generic;
using System.Linq;
using Allemex.Common.Cache;
using Allemex.Common.Module;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P1.P1030C012;
using Allemex.Communication.VO.P8.A0541ET04;
using Xunit;

namespace Velritor.Tests.Common
{
    [Collection("Common singletons")]
    public class MenuTests
    {
        /// <summary>
        /// Builds a module whose display name equals its id and whose MdlAttr is the flow type's
        /// enum name; an omitted pdId or roleId leaves that list null, so each module carries at
        /// most one product id and one role id.
        /// </summary>
        private static ModuleVo Module(string id, string grp, int seq, FlowType flow, string pdId = null, string roleId = null)
        {
            return new ModuleVo
            {
                MdlId = id, PgFcMdlGrpSn = grp, MenuDsplSeqNo = seq, MdlAttr = flow.ToString(), ChnNm = id,
                PdIdGrp = pdId == null ? null : new List<PdIdGrpVO> { new PdIdGrpVO { PdId = pdId } },
                TrdrIdntRlIdGrp = roleId == null ? null : new List<TrdrIdntRlIdGrpVO> { new TrdrIdntRlIdGrpVO { TrdrIdntRlId = roleId } }
            };
        }

        [Fact]
        public void ModuleListBecomesMenuTreeWithAccessMarks()
        {
            // Company C-MENU holds role R1, has signed products P1 and P2, and is empowered for P1
            // only; these three facts decide every access mark asserted below.
            CommonSeed.Company("C-MENU", "R1");
            CommonSeed.Signed("C-MENU", new ResponseA0541ET04 { BONDGRP = new List<BondGrpInfo> { new BondGrpInfo { PDID = "P1" }, new BondGrpInfo { PDID = "P2" } } });
            CommonSeed.Empowered("C-MENU", "P1");
            // G11 names G1 as its parent with surrounding spaces, yet still ends up under G1, so
            // the parent id is matched after trimming; G2's sequence 1 puts it ahead of G1's 2.
            var groups = new List<ModuleGroupVo>
            {
                new ModuleGroupVo { PgFcMdlGrpSn = "G1", MenuDsplSeqNo = 2 },
                new ModuleGroupVo { PgFcMdlGrpSn = "G2", MenuDsplSeqNo = 1 },
                new ModuleGroupVo { PgFcMdlGrpSn = "G11", SuprUsrGrpId = " G1 ", MenuDsplSeqNo = 9 },
                new ModuleGroupVo { PgFcMdlGrpSn = "G3", MenuDsplSeqNo = 3 }
            };
            // M4 needs product P9, which is not signed, and M5 needs role R2, which the company
            // lacks, so neither appears in the tree; M1 and M2 are listed out of sequence order.
            var modules = new List<ModuleVo>
            {
                Module("M2", "G11", 6, FlowType.RateNewTrade, pdId: "P2"),
                Module("M1", "G11", 5, FlowType.BondIssue, pdId: "P1"),
                Module("M3", "G2", 1, FlowType.NewsInfo, roleId: "R1"),
                Module("M4", "G1", 1, FlowType.SignRetrive, pdId: "P9"),
                Module("M5", "G2", 2, FlowType.ResearchReport, roleId: "R2")
            };
            ModuleHandler.Instance.PutAllModule(groups, modules);
            ModuleHandler.Instance.SetModule();

            // Item2 is also checked below for a TradingMsgAlert module that is not in the input
            // list.
            var info = ModuleHandler.Instance.GetModuleInfo("C-MENU");
            var menu = ModuleItemFactory.Instance.BuildNavigationModuleItem(info.Item1, info.Item2);

            // Top-level items are the parentless groups ordered by MenuDsplSeqNo: G2 (1), G1 (2),
            // G3 (3).
            Assert.Equal(new[] { "G2", "G1", "G3" }, menu.Select(m => m.MdlId));
            Assert.Equal(new[] { "M3" }, menu[0].SubItemList.Select(m => m.MdlId));
            var sub = Assert.Single(menu[1].SubItemList);
            Assert.Equal("G11", sub.MdlId);
            // The asserted 5 matches M1's sequence number, not the group's own 9.
            Assert.Equal(5, sub.MenuDsplSeqNo);
            Assert.Equal(new[] { "M1", "M2" }, sub.SubItemList.Select(m => m.MdlId));
            // "0" marks M1, whose product P1 is signed and empowered; "2" marks M2, whose product
            // P2 is signed but not empowered.
            Assert.Equal(new[] { "0", "2" }, sub.SubItemList.Select(m => m.ParmAhnInd));
            Assert.Equal(FlowType.BondIssue, sub.SubItemList[0].FlowType);
            // G3 has no modules, yet the tree gives it one item of flow type NoSign.
            var noSign = Assert.Single(menu[2].SubItemList);
            Assert.Equal(FlowType.NoSign, noSign.FlowType);
            Assert.Contains(info.Item2, m => m.FlowType == FlowType.TradingMsgAlert);

            // Access follows the same marks: BondIssue (M1) is granted, while RateNewTrade (M2,
            // not empowered) and SignRetrive (M4, product not signed) are refused.
            Assert.True(ModuleItemHandler.Instance.HasModuleItemAccess("C-MENU", FlowType.BondIssue));
            Assert.False(ModuleItemHandler.Instance.HasModuleItemAccess("C-MENU", FlowType.RateNewTrade));
            Assert.False(ModuleItemHandler.Instance.HasModuleItemAccess("C-MENU", FlowType.SignRetrive));
            // GetModuleItem reports access through the ref flag as well as returning the module.
            bool access = false;
            Assert.Equal("M1", ModuleItemHandler.Instance.GetModuleItem(FlowType.BondIssue, "C-MENU", ref access).MdlId);
            Assert.True(access);
            // Resets the item handler so this company's items do not carry into other tests of the
            // collection.
            ModuleItemHandler.Instance.Clear();
        }

        [Fact]
        public void SignCacheMergesEveryBusinessLineIntoOneProductList()
        {
            // One bond entry has a blank product id, and P1 appears in two FX groups.
            CommonSeed.Signed("C-SIGN", new ResponseA0541ET04
            {
                BONDGRP = new List<BondGrpInfo> { new BondGrpInfo { PDID = "P3", SmBsnInd = "1" }, new BondGrpInfo { PDID = " " } },
                FXGRP = new List<FXGRPInfo>
                {
                    new FXGRPInfo { PdSignGroup = new List<PdSignGrp> { new PdSignGrp { PdId = "P1" }, new PdSignGrp { PdId = "P2" } } },
                    new FXGRPInfo { PdSignGroup = new List<PdSignGrp> { new PdSignGrp { PdId = "P1" } } },
                    new FXGRPInfo { PdSignGroup = new List<PdSignGrp> { new PdSignGrp { PdId = "FX9" } } }
                },
                RTGRP = new List<RTGRPInfo> { new RTGRPInfo { PDID = "P2" } }
            });

            var products = SignCache.Instance.GetSignProducts("C-SIGN");

            // The blank id is dropped and the repeated P1 kept once; order runs bond, then FX,
            // then rate entries, each in input order.
            Assert.Equal(new[] { "P3", "P1", "FX9", "P2" }, products.Select(p => p.PdId));
            // Each business line gets its own fixed parent id, shared by P1 and FX9 as both come
            // from FX groups.
            Assert.Equal(new[] { "200240000000000008", "200240000000000015", "200240000000000015", "200240000000000006" }, products.Select(p => p.ParentPdId));
            // The bond product's name stays null, FX9 is named by its own id, and the bond entry's
            // SmBsnInd passes through unchanged.
            Assert.Null(products[0].PdNm);
            Assert.Equal("外汇", products[1].PdNm);
            Assert.Equal("FX9", products[2].PdNm);
            Assert.Equal("二级", products[3].PdHierNm);
            Assert.Equal("1", products[0].SmBsnInd);
        }
    }
}
