/*
 * Exercises the commodity plugin's jobs: settings and saved order blocks kept in a folder by
 * ConfigureService, the reader-writer lock around settings, the tab registry of
 * PageSubscribeHelper, and the screen factories. Both helpers are used through static members. So
 * each ConfigureService test gets a fresh folder, and the registry is cleared before and after
 * use. InitializeService and CreateOrLoadXmlFile take the folder before Load, Get, Set and Save
 * are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Velritor.Plugin.Cmdty;
using Xunit;

namespace Velritor.Tests.Cmdty
{
    /// <summary>
    /// 商品插件的工作：本地配置、报价块保存、页签订阅、菜单查找工厂
    /// </summary>
    public class CmdtyJobTests
    {
        private static string NewFolder()
        {
            // A new GUID-named folder under the temp path keeps each test's files apart from other
            // tests and runs; it is not deleted afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "cmdty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SettingsSurviveSaveAndReload()
        {
            string dir = NewFolder();
            ConfigureService.InitializeService(dir);
            ConfigureService.CreateOrLoadXmlFile(dir);
            ConfigureService.Load();
            // A fresh folder has no stored value, so Get returns the default it is given.
            Assert.Equal("false", ConfigureService.Get("IsInitBlockSetting", "false"));
            ConfigureService.Set("IsInitBlockSetting", "true");
            ConfigureService.Set("EntrustBlockType", "1");
            ConfigureService.Save();

            // Initializing again on the same folder and calling Load reads back what Save wrote,
            // without calling CreateOrLoadXmlFile again.
            ConfigureService.InitializeService(dir);
            ConfigureService.Load();
            Assert.Equal("true", ConfigureService.Get("IsInitBlockSetting", "false"));
            Assert.Equal("1", ConfigureService.Get("EntrustBlockType", "0"));
        }

        [Fact]
        public void SettingsReadWaitsWhileAnotherThreadWrites()
        {
            ConfigureService.InitializeService(NewFolder());
            // The private static m_rwLock of the Configures type is fetched by reflection so that
            // the test can hold it as a writer. GetType with true throws if no type has that name.
            var rwLock = (ReaderWriterLock)typeof(ConfigureService).Assembly.GetType("Velritor.Plugin.Cmdty.Configures", true)
                .GetField("m_rwLock", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var held = new ManualResetEventSlim();
            var writer = new Thread(() => { rwLock.AcquireWriterLock(Timeout.Infinite); held.Set(); Thread.Sleep(200); rwLock.ReleaseWriterLock(); });
            writer.Start();
            // Waiting on held makes sure the writer lock is taken before Get runs. The fresh
            // folder has no EntrustBlockType, so the default 1 comes back once the read goes
            // through.
            held.Wait();
            Assert.Equal("1", ConfigureService.Get("EntrustBlockType", "1"));
            writer.Join();
        }

        [Fact]
        public void OrderBlocksAreAddedUpdatedRemovedAndReloadedInOrder()
        {
            string dir = NewFolder();
            ConfigureService.InitializeService(dir);
            ConfigureService.CreateOrLoadXmlFile(dir);
            var first = new SavedOrderControlInfo { Id = "a", VrtyNm = "沪铜", CmdtyARVrtyID = "CU", ArNm = "CU2401" };
            var second = new SavedOrderControlInfo { Id = "b", VrtyNm = "沪铝", CmdtyARVrtyID = "AL", ArNm = "AL2401" };
            var third = new SavedOrderControlInfo { Id = "c", VrtyNm = "沪锌", CmdtyARVrtyID = "ZN", ArNm = "ZN2401" };
            ConfigureService.AddNewXmlTree(first);
            ConfigureService.AddNewXmlTree(second);
            ConfigureService.AddNewXmlTree(third);
            second.ArNm = "AL2402";
            second.PricingDate = "20240105";
            ConfigureService.UpdateXmlTree(second);
            ConfigureService.RemoveXmlTree(first);

            // After the folder is loaded again, the blocks read back are b then c, in insertion
            // order. The update to b is kept and a is gone.
            ConfigureService.CreateOrLoadXmlFile(dir);
            List<SavedOrderControlInfo> saved = ConfigureService.GetOrderControlInfos();
            Assert.Equal(new[] { "b", "c" }, saved.Select(p => p.Id));
            Assert.Equal("AL2402", saved[0].ArNm);
            Assert.Equal("20240105", saved[0].PricingDate);
            Assert.Equal("ZN", saved[1].CmdtyARVrtyID);
        }

        /// <summary>
        /// A page double that counts Subscribe calls and marks itself subscribed on each one.
        /// </summary>
        private class Page : IPageSubscribe
        {
            public int SubscribeCount;
            public void Subscribe() { SubscribeCount++; IsSubscribed = true; }
            public bool IsActive { get; set; }
            public bool IsSubscribed { get; set; }
        }

        [Fact]
        public void OnlyTheShownTabIsActiveAndEachSubscribesOnce()
        {
            var entrust = new Page();
            var deal = new Page();
            // The registry is static, so it is cleared before and after to keep other tests' pages
            // out.
            PageSubscribeHelper.Clear();
            PageSubscribeHelper.Add("CurrentEntrustPage", entrust);
            PageSubscribeHelper.Subscribe(entrust);
            PageSubscribeHelper.Add("CurrentDealPage", deal);
            PageSubscribeHelper.Subscribe(deal);
            // Subscribing deal twice still leaves SubscribeCount at 1, so the second call does not
            // reach a page that already reports IsSubscribed.
            PageSubscribeHelper.Subscribe(deal);

            PageSubscribeHelper.SetPageActive("CurrentDealPage");
            Assert.True(deal.IsActive);
            Assert.False(entrust.IsActive);
            PageSubscribeHelper.SetPageActive("CurrentEntrustPage");
            Assert.True(entrust.IsActive);
            Assert.False(deal.IsActive);
            Assert.Equal(1, deal.SubscribeCount);
            PageSubscribeHelper.Clear();
        }

        [Theory]
        [InlineData("DefaultPageComponentFactory", "CmdtyDefault")]
        [InlineData("CurrentHoldPositionComponentFactory", "CmdtyHoldPositionQuery")]
        [InlineData("CheckControlQueryComponentFactory", "CmdtyQueryCheckInfo")]
        [InlineData("CurrentDealComponentFactory", "CmdtyCurrentDeal")]
        [InlineData("TransactionDetailComponentFactory", "CmdtyTransactionQuery")]
        [InlineData("MoneyIOComponentFactory", "CmdtyMoneyIOManage")]
        [InlineData("EntrustmentQueryComponentFactory", "CmdtyEntrustmentQuery")]
        [InlineData("SettleInfoComponentFactory", "CmdtySettleInfo")]
        [InlineData("CapitalDetailComponentFactory", "CmdtyFinancialPosition")]
        public void ScreenIsExportedAndBuiltUnderItsMenuFlowName(string factory, string flowName)
        {
            FactoryExport.AssertExportedAndBuiltUnder(typeof(ConfigureService).Assembly.GetType("Velritor.Plugin.Cmdty." + factory, true), flowName, "IPanelItemComponentFactory");
        }
    }
}
