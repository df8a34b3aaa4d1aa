/*
 * Runs startup in a fixed order. It quits if another instance is running, then readies the UI
 * dispatcher helper, local resources from the entry assembly's folder, logging, the last theme,
 * the exception window, the crypt service, control events and the data cache. It then shows login
 * as a modal dialog and opens the main window only when that dialog returns true.
 */
using System.IO;
using System.Reflection;
using System.Windows;
using Allemex.Common.Handle;
using Allemex.Communication.Helper;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Core.Logger;
using Allemex.Core.Resource;
using Allemex.Core.Skin;
using GalaSoft.MvvmLight.Threading;
using Velritor.Frame.Bll.Services;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Listener;
using Velritor.Frame.View;
using Velritor.Frame.ViewModel;

namespace Velritor.Frame
{
    /// <summary>
    /// 程序入口：单实例检查、资源与日志初始化、登录，成功后打开主窗体
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            //单实例
            if (ProcessMutex.Instance.CheckProcessRunning())
            {
                Shutdown();
                // Shutdown does not leave this method, so the return stops the rest of startup
                // from running.
                return;
            }
            DispatcherHelper.Initialize();
            //本地资源、服务器配置（须在使用Environments之前）
            AllemexResManager.Instance.Init(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            //日志；皮肤（皮肤与语言已由本地资源文件读入）
            LoggerManager.Instance();
            ThemeManager.Instance.SwitchTheme(ThemeManager.Instance.LastSkin);
            //异常提示窗体
            ExManager.RegisterExceptionHandler(() => new ExceptonMessageWindow());
            CryptInfoHandler.Instance.RegisterCryptInfoService(new CryptInfoService());
            EventListener.Instance.RegisterControlEvent();
            //缓存定时器须在UI线程上创建
            var dataCache = DataCacheHandle.Instance;

            LoginWindow loginWindow = new LoginWindow { DataContext = new LoginViewModel(new LoginBllService()) };
            // ShowDialog returns a nullable bool, so both false and null end the application here.
            if (loginWindow.ShowDialog() != true)
            {
                Shutdown();
                return;
            }
            MainWindow mainWindow = new MainWindow { DataContext = new MainViewModel() };
            // WPF makes the first window created, here the login window, the MainWindow, so it is
            // reassigned before OnMainWindowClose takes effect.
            this.MainWindow = mainWindow;
            this.ShutdownMode = ShutdownMode.OnMainWindowClose;
            mainWindow.Show();
        }
    }
}
