/*
 * Backs a dialog that lists earlier reports. The constructor fetches them through the business
 * object, drops repeated report IDs and maps each remaining item to a display model with a
 * formatted input date, then fills HisReportList. The view binds the selected row to
 * SelectHisReport. Confirm ends the dialog with a true result while a selection is held; close, or
 * confirm with a null selection, just closes the window.
 */
using Velritor.Plugin.Foreign.Bll.Business;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
namespace Velritor.Plugin.Foreign.ViewModel
{
    public class QueryHisReportViewModel : BaseViewModel
    {
        ForeginInvestReportBiz foreginInvestReportBiz;

        ObservableCollection<IntlgIvsCnsltRptGrpModel> hisReportList = new ObservableCollection<IntlgIvsCnsltRptGrpModel>();
        /// <summary>
        /// 历史报告
        /// </summary>
        public ObservableCollection<IntlgIvsCnsltRptGrpModel> HisReportList
        {
            get { return hisReportList; }
            set
            {
                Set(() => HisReportList, ref hisReportList, value);
            }
        }


        /// <summary>
        /// Starts as an empty model rather than null, so confirm takes the true-result path even
        /// before a row is picked, unless the binding has set it to null.
        /// </summary>
        IntlgIvsCnsltRptGrpModel selectHisReport = new IntlgIvsCnsltRptGrpModel();
        /// <summary>
        /// 历史报告
        /// </summary>
        public IntlgIvsCnsltRptGrpModel SelectHisReport
        {
            get { return selectHisReport; }
            set
            {
                Set(() => SelectHisReport, ref selectHisReport, value);
            }
        }

        ICommand confirmCommand;
        /// <summary>
        /// 确定
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction));
            }
        }

        ICommand closeCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        public QueryHisReportViewModel()
        {
            foreginInvestReportBiz = new ForeginInvestReportBiz();
            // A null result leaves HisReportList as the empty collection created at the field.
            var invstList = foreginInvestReportBiz.GetIntlgIvsCnsltRptLst();
            if (invstList != null)
            {
                // A new collection replaces the old one through the property, so the view rebinds
                // to it before rows are added.
                HisReportList = new ObservableCollection<IntlgIvsCnsltRptGrpModel>();
                List<Allemex.Communication.VO.P8.A0551Z008.IntlgIvsCnsltRpt> cloneList = new List<Allemex.Communication.VO.P8.A0551Z008.IntlgIvsCnsltRpt>();
                foreach (var item in invstList)
                {
                    // Keeps the first item for each report ID and skips later ones; for IDs A, B,
                    // A the list ends with A and B. Exists scans the whole list on each check.
                    if (!cloneList.Exists(p => p.IntlgIvsCnsltRptID == item.IntlgIvsCnsltRptID))
                    {
                        cloneList.Add(item);
                    }
                }
                foreach (var item in cloneList)
                {
                    IntlgIvsCnsltRptGrpModel rptModel = new IntlgIvsCnsltRptGrpModel
                    {
                        CstID = item.CstID,
                        IPNm = item.IPNm,
                        HdlInsID = item.HdlInsID,
                        IntlgIvsCnsltRptID = item.IntlgIvsCnsltRptID,
                        InptDt = item.InptDt,
                        FrnCyCcyCd = item.FrnCyCcyCd,
                    };
                    // A date that fails to parse, or parses to DateTime.MinValue, falls back to
                    // today's date in the same yyyy/MM/dd form, so every row has a display date.
                    DateTime? date = item.InptDt.ParseDateNullValue();
                    if (date.HasValue && date.Value != DateTime.MinValue)
                    {
                        rptModel.InptDtFormat = date.Value.ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        rptModel.InptDtFormat = DateTime.Now.ToString("yyyy/MM/dd");
                    }
                    HisReportList.Add(rptModel);
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void OnConfirmAction()
        {
            if (SelectHisReport != null)
            {
                // DialogResult is set without a null check on Window, unlike the close paths
                // below, which use ?.
                Window.DialogResult = true;
            }
            else
            {
                Window?.Close();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OnCloseAction()
        {
            Window?.Close();
        }

    }
}
