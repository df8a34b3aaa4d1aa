/*
 * Tests three frame services: turning stored alert messages into a display list, counting menu and
 * control clicks on the BehaviorManager singleton, and the listener's check for tracked control
 * names. The last two reach private members by reflection, so renaming those members breaks these
 * tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541ET32;
using Velritor.Frame.Helper;
using Velritor.Frame.Listener;
using Xunit;

namespace Velritor.Tests.Frame
{
    /// <summary>
    /// Tests in this xUnit collection do not run in parallel with each other, because they share
    /// the common singletons.
    /// </summary>
    [Collection("Common singletons")]
    public class AlertMsgHelperTests
    {
        private static EdaMsgCntntVO Msg(string id, string day, string read, string json)
        {
            // The third argument is the value read as the read flag: below, 1230 comes out read
            // and 1229 unread.
            return new EdaMsgCntntVO { MsgId = id, LastUdtOprgDay = day, SwtcCdVal = read, EdaMsgCntnt = json };
        }

        [Fact]
        public void HistoryBecomesNewestFirstListSkippingUnparsableMessages()
        {
            Velritor.Tests.Common.CommonSeed.Params();
            var list = AlertMsgHelper.DealEdaMsgData(new List<EdaMsgCntntVO>
            {
                Msg("1", "20240102", "1230", "{\"RmndrTpId\":\"T1\",\"MsgTtl\":\"a\",\"RmndrCntDsc\":\"x\"}"),
                Msg("2", "20240105", "1229", "{\"RmndrTpId\":\"T1\",\"PdId\":\"P9\",\"MsgTtl\":\"b\"}"),
                Msg("3", "20240106", "1230", "not json"),
                Msg("4", "20240107", "1230", "  "),
            });

            // Messages 3 and 4 have no parseable JSON and are left out; the rest are ordered by
            // LastUdtOprgDay newest first, so 2 comes before 1.
            Assert.Equal(new[] { "2", "1" }, list.Select(m => m.Sn).ToArray());
            Assert.False(list[0].IsReaded);
            Assert.True(list[1].IsReaded);
            Assert.Equal("x", list[1].RmndrCntDsc);
            // Time is LastUdtOprgDay parsed as a date at midnight.
            Assert.Equal(new DateTime(2024, 1, 5), list[0].Time);
            // Codes without a parameter name are shown as they are.
            Assert.Equal("T1", list[0].RmndrTp);
            // Source is PdId when present and the reminder type id otherwise, as message 1 without
            // a PdId shows.
            Assert.Equal("P9", list[0].Source);
            Assert.Equal("T1", list[1].Source);
            // A null input gives an empty list rather than null.
            Assert.Empty(AlertMsgHelper.DealEdaMsgData(null));
        }
    }

    public class BehaviorManagerTests
    {
        /// <summary>
        /// Minimal page definition that supplies the flow type and sub-flow under which control
        /// clicks are grouped.
        /// </summary>
        private class Page : IPageDefinition
        {
            public FlowType FlowType { get; set; }
            public string SubFlowType { get; set; }
        }

        private static List<RecordModel> Records()
        {
            // GetField returns null if the private field is renamed, and the cast fails if its
            // type changes, so the test breaks either way.
            var field = typeof(BehaviorManager).GetField("_recordDictionary", BindingFlags.NonPublic | BindingFlags.Instance);
            return ((ConcurrentDictionary<string, RecordModel>)field.GetValue(BehaviorManager.Instance)).Values.ToList();
        }

        [Fact]
        public void MenuAndControlClicksAreCountedPerMenuAndControl()
        {
            var manager = BehaviorManager.Instance;
            manager.PutMenu(FlowType.RateNewTrade, "新建交易");
            manager.PutMenu(FlowType.RateNewTrade, "新建交易");
            manager.PutMenu(FlowType.UnKnown, "未知");
            // The home page is not counted.
            manager.PutMenu(FlowType.Homepage, "首页");
            var page = new Page { FlowType = FlowType.RateMyTodo, SubFlowType = "List" };
            manager.PutCtrl(page, "btnQuery", "查询", "Ctrl");
            manager.PutCtrl(page, "btnQuery", "查询", "Ctrl");
            manager.PutCtrl(page, "btnReset", "重置", "Ctrl");
            // A control on an UnKnown page must leave no record either.
            manager.PutCtrl(new Page { FlowType = FlowType.UnKnown }, "btnQuery", "查询", "Ctrl");

            var records = Records();
            Assert.Equal(2, records.Single(r => r.MenuId == "RateNewTrade").MenuClickNum);
            // Control clicks are grouped by the page's FlowType as MenuId and SubFlowType as
            // Lvl2MenuId, then counted per control name.
            var clicks = records.Single(r => r.MenuId == "RateMyTodo" && r.Lvl2MenuId == "List").Clicks;
            Assert.Equal(2, clicks.Single(c => c.CtrGrpId == "btnQuery").ClickCount);
            Assert.Equal(1, clicks.Single(c => c.CtrGrpId == "btnReset").ClickCount);
            Assert.DoesNotContain(records, r => r.MenuId == "UnKnown" || r.MenuId == "Homepage");
        }
    }

    public class EventListenerTests
    {
        [Fact]
        public void ControlsNamedWithTheTrackingPrefixAreTrackedByTheirShortName()
        {
            var isTracked = typeof(EventListener).GetMethod("IsCustomizedName", BindingFlags.NonPublic | BindingFlags.Instance);
            var args = new object[] { "w_Ctrl_UI_btnQuery", null };
            // Reflection Invoke copies the out value back into args[1], which is where the short
            // name is read from.
            Assert.True((bool)isTracked.Invoke(EventListener.Instance, args));
            Assert.Equal("btnQuery", args[1]);
            // A name without the w_Ctrl_UI_ prefix is not tracked.
            Assert.False((bool)isTracked.Invoke(EventListener.Instance, new object[] { "Sts_Query", null }));
        }
    }
}
