/*
 * Tests frame code whose types need WPF, so a fact attribute skips those tests off Windows. A MEF
 * container checks that frame factories resolve by flow name. The login view model commands run
 * against a service that records each call, which shows what is refused before any request and
 * which message is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P1.P1030C001;
using Allemex.Communication.VO.P1.P1030C012;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Communication.VO.P8.A0541ET26;
using Allemex.Res.Common;
using Velritor.Frame.Bll.Interface;
using Velritor.Frame.FlowFactory;
using Velritor.Frame.ViewModel;
using Xunit;

namespace Velritor.Tests.Frame
{
    /// <summary>
    /// For code whose types use WPF (Mono cannot load WPF): runs on Windows, skipped elsewhere.
    /// </summary>
    public class WindowsFactAttribute : FactAttribute
    {
        public WindowsFactAttribute()
        {
            // Skip is set in the constructor, so xUnit already sees it when reading the attribute
            // and reports the test as skipped off Windows.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                Skip = "needs WPF (Windows)";
            }
        }
    }

    public class FrameExportTests
    {
        [WindowsFact]
        public void MenuLooksUpEachFrameFactoryByItsFlowTypeName()
        {
            // The main window asks MEF for flowType.ToString(); each factory must carry that name.
            var container = new CompositionContainer(new TypeCatalog(typeof(HomePagePanelItemComponentFactory), typeof(ChromeBrowserComponentFactory),
                typeof(TradingMsgAlertComponentFactory), typeof(NoSignComponentFactory)));
            foreach (FlowType flow in new[] { FlowType.Homepage, FlowType.ChromeBrowser, FlowType.TradingMsgAlert })
            {
                // GetExportedValue throws when no export or more than one export matches the name,
                // and the factory found must report the same FlowType.
                Assert.Equal(flow, container.GetExportedValue<IPanelItemComponentFactory>(flow.ToString()).FlowType);
            }
            // NoSign is exported under the window factory contract, not the panel item one.
            Assert.Equal(FlowType.NoSign, container.GetExportedValue<IWindowComponentFactory>(FlowType.NoSign.ToString()).FlowType);
        }
    }

    public class LoginViewModelTests
    {
        /// <summary>
        /// Records each call as text, in order, and returns whatever CodeResponse the test has set
        /// up for the code request.
        /// </summary>
        private class FakeLoginService : ILoginBllService
        {
            public List<string> Calls = new List<string>();
            public ResponseP1030C001 CodeResponse = new ResponseP1030C001();

            public ResponseP1030C001 FetchLoginValidateCode(string userId, string password) { Calls.Add("code:" + userId + "/" + password); return CodeResponse; }
            public void Login(string userId, string password, string validateCode) { Calls.Add("login"); }
            public void UpdatePassword(string userId, string oldPassword, string newPassword) { Calls.Add("update:" + newPassword); }
            public string FetchFindPwsdValidateCode(string userId, string idNumber, string mobilePhone) { Calls.Add("findcode"); return ""; }
            public void FindPassword(string userId, string validateCode) { Calls.Add("find"); }
            public void Logout(string userId) { }
            public ResponseA0541ET26 GetUserInfos(string userId, string cstId) { return null; }
            public ResponseP1030C012 GetModule() { return null; }
            public List<RelationCorp> GetRelaCoGrp(string userId) { return null; }
        }

        [WindowsFact]
        public void EmptyUserIdOrPasswordIsRefusedBeforeAnyRequest()
        {
            var service = new FakeLoginService();
            var vm = new LoginViewModel(service);
            vm.UserId = "trader01";
            // Refused three times: no password yet, then a blank user id for the code request,
            // then the same blank id for login.
            vm.FetchLoginValidationCodeCommand.Execute(null);
            vm.UserId = " ";
            vm.Password = "secret";
            vm.FetchLoginValidationCodeCommand.Execute(null);
            vm.ValidationCode = "123456";
            vm.LoginCommand.Execute(null);
            Assert.Empty(service.Calls);

            vm.UserId = "trader01";
            // Login reaches the service without any earlier code request.
            vm.LoginCommand.Execute(null);
            Assert.Equal(new[] { "login" }, service.Calls);
        }

        [WindowsFact]
        public void RefusedCodeRequestShowsMappedMessage()
        {
            var service = new FakeLoginService();
            var vm = new LoginViewModel(service) { UserId = "trader01", Password = "secret" };
            service.CodeResponse.ScsInd = Message.M00016;
            // A ScsInd of M00016 maps to the message M00017 and keeps the code field hidden.
            vm.FetchLoginValidationCodeCommand.Execute(null);
            Assert.Equal(Message.M00017, vm.TipMessage);
            Assert.False(vm.ShowValidationCode);
            // A success flag without a session number is a failure too.
            service.CodeResponse.ScsInd = Message.M00012;
            vm.FetchLoginValidationCodeCommand.Execute(null);
            Assert.Equal(Message.M00013, vm.TipMessage);
            // Both refused requests still reached the service, each with the user id and password.
            Assert.Equal(new[] { "code:trader01/secret", "code:trader01/secret" }, service.Calls);
        }

        [WindowsFact]
        public void NewPasswordMustBeConfirmedBeforeItIsSent()
        {
            var service = new FakeLoginService();
            var vm = new LoginViewModel(service) { UserId = "trader01", Password = "old", NewPassword = "Abcd1234!", NewConfiredPassword = "Abcd1234?" };
            // A confirmation that differs gives M00042.
            vm.ModifyPasswordCommand.Execute(null);
            Assert.Equal(Message.M00042, vm.TipMessage);
            vm.NewPassword = "abc";
            vm.NewConfiredPassword = "abc";
            // A matching pair such as abc is still refused with M00043, so a further password rule
            // applies.
            vm.ModifyPasswordCommand.Execute(null);
            Assert.Equal(Message.M00043, vm.TipMessage);
            // Neither attempt reaches the service.
            Assert.Empty(service.Calls);
        }
    }
}
