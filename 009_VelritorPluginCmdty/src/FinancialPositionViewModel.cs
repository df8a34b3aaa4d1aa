/*
 * Loads the current company's fund and position summary and exposes it as a one-row collection for
 * binding. ViewLoaded (wrapped in SafeLoadOperation) and Refresh both call
 * RequestFinancialPositionData. That method queries the service on a task from TaskQueryFactory
 * and turns the response into display strings in BindingEntrustList. It then replaces the bound
 * collection on the UI thread and sets IsNoData there if the new collection is empty.
 */
using Allemex.Common.UIFrame.TabPanel;
using System.Collections.ObjectModel;
using System.Linq;
using Allemex.Common.UIFrame;
using System;
using Allemex.Core.Logger;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551C428;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Cmdty
{
    class FinancialPositionViewModel : BasePanelItemViewModel
    {
        private IFinancialPositionBllService mService;

        private bool isNoData;
        public bool IsNoData
        {
            get { return isNoData; }
            set
            {
                Set(() => IsNoData, ref isNoData, value);
            }
        }
        /// <summary>
        /// Starts as an empty collection, so bindings have a non-null source before the first query
        /// completes. Later loads swap in a new instance instead of editing this one.
        /// </summary>
        private ObservableCollection<FinancialPosition> financialPositionDataSouce = new ObservableCollection<FinancialPosition>();
        public ObservableCollection<FinancialPosition> FinancialPositionDataSouce
        {
            get { return financialPositionDataSouce; }
            set { Set(()=>this.FinancialPositionDataSouce, ref financialPositionDataSouce, value); }
        }

        public FinancialPositionViewModel( IFinancialPositionBllService service)
        {
            this.mService = service;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            this.SafeLoadOperation(() =>
            {
                RequestFinancialPositionData();
            });
        }

        public void Refresh()
        {
            RequestFinancialPositionData();
        }

        private void RequestFinancialPositionData()
        {            
            // Reset before the query so an earlier empty result does not linger while the new one
            // is pending; if the query throws, it stays false.
            IsNoData = false;
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                try
                {   
                    RequestA0551C428 localQry = new RequestA0551C428{CstID =Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId};
                    ResponseA0551C428 responseA0551C428 = mService.GetFinancialPositionList(localQry);
                    var tempBondDataSource = BindingEntrustList(responseA0551C428);
                    // The response is converted off the UI thread; only the assignment and the
                    // empty check are sent to the dispatcher, where bound properties are changed.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        FinancialPositionDataSouce = tempBondDataSource;
                        if (FinancialPositionDataSouce.Count < 1)
                        {
                            IsNoData = true;
                        }
                        
                    });
                }
                catch (Exception e)
                {
                    LogHelper.Error("[大宗商品获取客户资金信息失败]" + e.ToString());
                }
            });
        }

        private ObservableCollection<FinancialPosition> BindingEntrustList(ResponseA0551C428 responseA0551C428)
        {
            ObservableCollection<FinancialPosition> financialPositionCollection = new ObservableCollection<FinancialPosition>();

            // The method always yields exactly one row, filled from the single response object.
            FinancialPosition financialPosition = new FinancialPosition();
            // These six amounts are set only when the response value is non-null; otherwise the
            // property keeps its default. Each is turned into text, passed to ToNumberStrFormat
            // with N2 and 0.00, and suffixed with a yuan unit.
            if(responseA0551C428.WrntAmt!=null)
                financialPosition.WrntAmt = (responseA0551C428.WrntAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            if (responseA0551C428.AvlLmt != null)
                financialPosition.AvlLmt = (responseA0551C428.AvlLmt.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            if (responseA0551C428.RghtNum != null)
                financialPosition.RghtNum = (responseA0551C428.RghtNum.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            if (responseA0551C428.AvlFnds != null)
                financialPosition.AvlFnds = (responseA0551C428.AvlFnds.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            if (responseA0551C428.ClsposPftLossAmt != null)
                financialPosition.ClsposPftLossAmt = (responseA0551C428.ClsposPftLossAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            // The risk value gets a percent sign instead of a currency suffix.
            if (responseA0551C428.RskWgtVal != null)
                financialPosition.RskWgtVal = (responseA0551C428.RskWgtVal.ToString().ToNumberStrFormat("N2", "0.00")) + "%";
            // These five use the null-conditional operator instead of a guard, so a null amount
            // still gets a value: null concatenated with the suffix gives just the unit text.
            financialPosition.ThsSetWrntAmt = (responseA0551C428.ThsSetWrntAmt?.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            financialPosition.OcpLmt = (responseA0551C428.OcpLmt?.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            financialPosition.FrzRghtAmt = (responseA0551C428.FrzRghtAmt?.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            financialPosition.FrcstOcpLmt = (responseA0551C428.FrcstOcpLmt?.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
            financialPosition.OthRghtAndIntChgAmt = (responseA0551C428.OthRghtAndIntChgAmt?.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";

            // If CcyGRP is null, both lookups below yield null and the per-currency fields are
            // left unset.
            var ccyInfos = responseA0551C428.CcyGRP;
            var ccyInfo1 = ccyInfos?.FirstOrDefault(item => item.CcyCd == "156");
            if (ccyInfo1 != null)
            {
                if(ccyInfo1.ClsposPftAndLossAmt!=null)
                financialPosition.ClsposPftAndLossAmt = (ccyInfo1.ClsposPftAndLossAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
                if (ccyInfo1.MrgnBal != null)
                    financialPosition.MrgnBal =( ccyInfo1.MrgnBal.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";
                if (ccyInfo1.CanDwMAmt != null)
                    financialPosition.CanDwMAmt = (ccyInfo1.CanDwMAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "元；";

            }
            // Only the first group with any code other than 156 is used. Its figures are appended
            // after the yuan text with a US dollar unit. With no yuan group, the existing value is
            // null, so the result holds only the dollar part.
            var ccyInfo2 = ccyInfos?.FirstOrDefault(item => item.CcyCd != "156");
            if (ccyInfo2 != null)
            {
                if (ccyInfo2.ClsposPftAndLossAmt != null)
                    financialPosition.ClsposPftAndLossAmt = financialPosition.ClsposPftAndLossAmt + (ccyInfo2.ClsposPftAndLossAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "美元；";
                if (ccyInfo2.MrgnBal != null)
                    financialPosition.MrgnBal = financialPosition.MrgnBal + (ccyInfo2.MrgnBal.ToString().ToNumberStrFormat("N2", "0.00")) + "美元；";
                if (ccyInfo2.CanDwMAmt != null)
                    financialPosition.CanDwMAmt = financialPosition.CanDwMAmt + (ccyInfo2.CanDwMAmt.ToString().ToNumberStrFormat("N2", "0.00")) + "美元；";

            }

            financialPositionCollection.Add(financialPosition);

            return financialPositionCollection;
        }

        public void OnExportCommand() { }
    }
}
