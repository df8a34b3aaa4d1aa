/*
 * Edits the proxy settings in a dialog window. ViewLoaded copies
 * ServerManager.Instance.ProxyServerInfo into bindable properties and turns its connection type
 * string into one of three flags. ConfirmCommand checks host and port only while the proxy is
 * enabled, writes the values back into that object, saves it through LocalResManager and closes
 * with DialogResult true. Cancel and Close both close with false without saving. ViewLoaded must
 * run before Confirm, because Confirm writes into the object that ViewLoaded stores.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Server;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Allemex.Core.Resource;
using System.Text.RegularExpressions;

namespace Velritor.Frame.ViewModel
{
    public class VPNSettingViewModel:BaseViewModel
    {
        #region Field
        /// <summary>
        /// Name of the rule set built in SetValidtionRule; validating it checks both host and port.
        /// </summary>
        private const string kVPNHost = "VPN_HOST";

        /// <summary>
        /// Null until ViewLoaded assigns it; ConfirmCommand writes the edited values into it.
        /// </summary>
        private ProxyServerInfo _proxyInfo;
        /// <summary>
        /// A port is 1 to 65535, digits only.
        /// </summary>
        private Regex _portRegex = new Regex(@"^(?:[1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])$");
        /// <summary>
        /// Inverse of VPNEnable, set in ViewLoaded for the second radio choice; Confirm reads only
        /// VPNEnable.
        /// </summary>
        private bool _vpnDisable;
        private bool _vpnEnable;
        /// <summary>
        /// The three type flags act as one radio group, and ViewLoaded sets exactly one of them to
        /// true.
        /// </summary>
        private bool _vpnTypeSocks4;
        private bool _vpnTypeSocks5;
        private bool _vpnTypeHTTPS;
        private string _vpnHost;
        private string _vpnPort;
        private string _vpnUserName;
        private string _vpnPassword;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;
        private ICommand _closeCommand;
        private ICommand _connTestCommand;
        #endregion

        #region Property
        public bool VPNDisable
        {
            get { return _vpnDisable; }
            set { Set(() => VPNDisable, ref _vpnDisable, value); }
        }
        public bool VPNEnable
        {
            get { return _vpnEnable; }
            set { Set(() => VPNEnable, ref _vpnEnable, value); }
        }
        public bool VPNTypeSocks4
        {
            get { return _vpnTypeSocks4; }
            set { Set(() => VPNTypeSocks4, ref _vpnTypeSocks4, value); }
        }
        public bool VPNTypeSocks5
        {
            get { return _vpnTypeSocks5; }
            set { Set(() => VPNTypeSocks5, ref _vpnTypeSocks5, value); }
        }
        public bool VPNTypeHTTPS
        {
            get { return _vpnTypeHTTPS; }
            set { Set(() => VPNTypeHTTPS, ref _vpnTypeHTTPS, value); }
        }
        public string VPNHsot
        {
            get { return _vpnHost; }
            set { Set(() => VPNHsot, ref _vpnHost, value); }
        }
        public string VPNPort
        {
            get { return _vpnPort; }
            set { Set(() => VPNPort, ref _vpnPort, value); }
        }
        public string VPNUserName
        {
            get { return _vpnUserName; }
            set { Set(() => VPNUserName, ref _vpnUserName, value); }
        }
        public string VPNPassword
        {
            get { return _vpnPassword; }
            set { Set(() => VPNPassword, ref _vpnPassword, value); }
        }
        public ICommand ConfirmCommand
        {
            get
            {
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(() =>
                {
                    // With the proxy disabled no check runs, so host and port are saved as typed.
                    if (VPNEnable)
                    {
                        if (!Validate(kVPNHost))
                        {
                            return;
                        }
                    }
                    _proxyInfo.Enable = VPNEnable;
                    // If more than one flag is true, the last assignment wins, so Https beats
                    // Socks5 and Socks5 beats Socks4; if none is true, ConnType keeps its old
                    // value.
                    if (VPNTypeSocks4)
                        _proxyInfo.ConnType = "Socks4";
                    if (VPNTypeSocks5)
                        _proxyInfo.ConnType = "Socks5";
                    if (VPNTypeHTTPS)
                        _proxyInfo.ConnType = "Https";
                    _proxyInfo.Host = VPNHsot;
                    _proxyInfo.Port = VPNPort;
                    _proxyInfo.UserId = VPNUserName;
                    _proxyInfo.Password = VPNPassword;
                    // Saves before closing, so the dialog closes with true only after validation
                    // has passed or been skipped.
                    LocalResManager.Instance.WriteProxyInfo(_proxyInfo);
                    Window.DialogResult = true;
                }));
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(() =>
                {
                    // Cancel and Close leave _proxyInfo and the saved settings unchanged.
                    Window.DialogResult = false;
                }));
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new RelayCommand(() =>
                {
                    Window.DialogResult = false;
                }));
            }
        }
        public ICommand ConnTestCommand
        {
            get
            {
                return _connTestCommand ?? (_connTestCommand = new RelayCommand(() =>
                {
                    // Makes no connection: the task only sleeps for ten seconds, and then the
                    // continuation clears IsBusy.
                    IsBusy = true;
                    System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(() =>
                    {
                        System.Threading.Thread.Sleep(10000);
                    });
                    task.Start();
                    task.ContinueWith((p) =>
                    {
                        IsBusy = false;
                    });
                }));
            }
        }
        #endregion

        #region Life-Cycle
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            #region property assign
            _proxyInfo = ServerManager.Instance.ProxyServerInfo;
            VPNEnable = _proxyInfo.Enable;
            VPNDisable = !VPNEnable;
            // Any string other than the three known names, null included, falls to the default and
            // selects Https.
            switch (_proxyInfo.ConnType)
            {
                case "Socks4":
                    VPNTypeSocks4 = true;
                    break;
                case "Socks5":
                    VPNTypeSocks5 = true;
                    break;
                case "Https":
                    VPNTypeHTTPS = true;
                    break;
                default:
                    VPNTypeHTTPS = true;
                    break;
            }
            VPNHsot = _proxyInfo.Host;
            VPNPort = _proxyInfo.Port;
            VPNUserName = _proxyInfo.UserId;
            VPNPassword = _proxyInfo.Password;
            #endregion
        }
        #endregion

        protected override void SetValidtionRule()
        {
            // Both rules sit in one set, so Validate(kVPNHost) checks them together; a rule's
            // message is shown when its When condition is true.
            RuleSet(kVPNHost, () =>
            {
                RuleFor(() => VPNHsot)
                    .When(()=>string.IsNullOrWhiteSpace(VPNHsot))
                    .WithMessge("地址不能为空");
                RuleFor(() => VPNPort)
                    .When(() => ValidePort(VPNPort))
                    .WithMessge("输入格式有误，请按正确格式输入");
            });
        }

        /// <summary>
        /// Returns true when the port is invalid, which drives the When condition: "70000" gives
        /// true and "443" gives false. A blank port returns false and so raises no port message.
        /// </summary>
        private bool ValidePort(string port)
        {
            if (string.IsNullOrWhiteSpace(port))
            {
                return false;
            }
            return !_portRegex.IsMatch(port);
        }
    }
}
