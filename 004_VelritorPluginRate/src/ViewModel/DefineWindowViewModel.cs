/*
 * Backs a selection dialog over a list of OprItem values. The user picks an entry into
 * SelectNameValue. Confirm copies that entry into the public SelectUserValue field and sets the
 * hosting Window's DialogResult to true, while Cancel clears the field and sets false, so the
 * caller reads SelectUserValue after the dialog returns.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551R419;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class DefineWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Stays null unless Confirm ran, so a cancelled dialog yields null.
        /// </summary>
        public OprItem SelectUserValue;

        #region 命令
        private ICommand confirmCommand;
        private ICommand cancelCommand;

        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction));
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        private void OnConfirmAction()
        {
            SelectUserValue = SelectNameValue;
            // Copied before DialogResult is set, so the value is already in place when control
            // returns to the caller.
            Window.DialogResult = true;
        }

        private void OnCancelAction()
        {
            SelectUserValue = null;
            Window.DialogResult = false;
        }
        #endregion
        #region 公共变量
        private List<OprItem> nameItemSource = new List<OprItem>();
        private OprItem selectNameValue;

        public DefineWindowViewModel(List<OprItem> userItemSource)
        {
            try
            {
                // An empty list keeps the initial empty list. A null list throws on Count, and the
                // catch shows a message.
                if (userItemSource.Count != 0)
                {
                    NameItemSource = userItemSource;
                }
            }
            catch
            {

                ConfirmMessageBox.Show("获取数据失败！");
            }


        }
        public List<OprItem> NameItemSource
        {
            get
            {
                return nameItemSource;
            }

            set
            {
                Set(() => NameItemSource, ref nameItemSource, value);
            }
        }
        public OprItem SelectNameValue
        {
            get
            {
                return selectNameValue;
            }

            set
            {
                Set(() => SelectNameValue, ref selectNameValue, value);
            }
        }

        #endregion
    }
}
