/*
 * Backs an About view. When the view loads, it fills in the button caption, the version label and
 * the version number, and it reads the number from an XML config file beside the entry assembly.
 * Each property raises change notifications through Set so that bindings refresh. The check
 * command is created lazily on first access.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;


namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 关于视图-视图模型
    /// </summary>
    public class AboutViewModel : BaseViewModel
    {
        private string versionDesc;
        /// <summary>
        /// 程序运行描述
        /// 如：当前程序集版本号：
        /// 如：当前脚本程序版本号：
        /// </summary>
        public string VersionDesc
        {
            get { return versionDesc; }
            set
            {
                Set(() => VersionDesc, ref versionDesc, value);
            }
        }

        private string versionNumber;
        /// <summary>
        /// 程序版本-是版本号内容，如："V1.3.1"
        /// </summary>
        public string VersionNumber
        {
            get { return versionNumber; }
            set
            {
                Set(() => VersionNumber, ref versionNumber, value);
            }
        }


        private string checkContent;
        /// <summary>
        /// 更新按钮绑定属性
        /// </summary>
        public string CheckContent
        {
            get { return checkContent; }
            set
            {
                Set(() => CheckContent, ref checkContent, value);
            }
        }

        private ICommand checkVersionCommand;
        /// <summary>
        /// 更新按钮命令
        /// </summary>
        public ICommand CheckVersionCommand
        {
            get
            {
                // Created on first read and reused afterwards, so every binding gets the same
                // command instance.
                return checkVersionCommand ?? (checkVersionCommand = new RelayCommand(OnCheckVersionAction));
            }
        }


        #region 加载事件
        public AboutViewModel() { }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            CheckContent = "检测版本";

            VersionDesc = "当前版本:";

            // Runs after the labels are set, and the result is "Unknown" whenever the config file
            // is absent or reading it throws.
            VersionNumber = GetVersionNumer();
        }
        #endregion 加载事件

        #region 检测程序版本
        private string GetVersionNumer()
        {
            string version = "Unknown";
            try
            {
                // The config is looked up in a Config folder next to the entry executable, not in
                // the current working directory.
                string assemblyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                string configFilePath = Path.Combine(assemblyPath, @"Config\autoupdater.config");
                if (File.Exists(configFilePath))
                {
                    XmlUtil xmlUtil = new XmlUtil(File.ReadAllText(configFilePath), false, "");
                    // Takes the inner text of the Version node under the root Config element,
                    // which replaces the "Unknown" default.
                    version = xmlUtil.GetNodeInnerText(@"//Config/Version");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the view still loads and shows the default
                // value.
                LogHelper.Error(ex);
            }

            return version;
        }

        #endregion 检测程序版本

        #region 命令
        private void OnCheckVersionAction() { }
        #endregion 命令
    }
}
