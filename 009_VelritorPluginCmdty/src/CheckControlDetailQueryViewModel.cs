/*
 * Loads the detail rows of one entry chosen on the approval summary list into a paged observable
 * list for binding. RefreshRequest stores the chosen entry and queries. A later change of
 * CurrentPageSize queries again with the same entry. QueryData builds a request from the current
 * company and the entry's variety name and direction code, and the service fills the paging data
 * through a ref argument. Each returned group then becomes a display model, with two codes
 * translated into names through ParamHandler. Failures go to ExManager with an error window
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551C207;
using Allemex.Core.Ex;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 核准单明细查询视图(核准单汇总查询右侧面板)
    /// </summary>
    public class CheckControlDetailQueryViewModel : BaseViewModel
    {
        private ICheckControlDetailQueryBllService mService;
        private ParamHandler handler = ParamHandler.Instance;
        /// <summary>
        /// Fixed number of rows asked for per page; it is sent to the service alongside
        /// CurrentPageSize on every query.
        /// </summary>
        private readonly int perPageSize = 22;
        private CheckControlQueryModel selectValue;
        private ObservableCollection<CheckControlDetailQueryModel> checkControlDetailQueryList = new ObservableCollection<CheckControlDetailQueryModel>();

        /// <summary>
        /// 核准单明细列表
        /// </summary>
        public ObservableCollection<CheckControlDetailQueryModel> CheckControlDetailQueryList
        {
            get { return this.checkControlDetailQueryList; }
            set { this.Set(() => this.CheckControlDetailQueryList, ref this.checkControlDetailQueryList, value); }
        }

        public CheckControlDetailQueryViewModel(ICheckControlDetailQueryBllService service)
        {
            this.mService = service;
        }

        /// <summary>
        /// Any change of CurrentPageSize re-runs the query; other property names cause no query
        /// here.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("CurrentPageSize" == propertyName)
            {
                this.QueryData();
            }
        }

        /// <summary>
        /// 按左侧选中的汇总行刷新明细
        /// </summary>
        public void RefreshRequest(CheckControlQueryModel selectValue)
        {
            this.selectValue = selectValue;
            this.QueryData();
        }

        private void QueryData()
        {
            // Until RefreshRequest has supplied an entry, page changes have nothing to query and
            // return without touching the list.
            if (this.selectValue == null)
            {
                return;
            }
            try
            {
                // Cleared first, so a query that throws leaves IsNodata false rather than keeping
                // an earlier true.
                this.IsNodata = false;
                ResponseMsgBodyComb comb = null;
                var request = new RequestA0551C207()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    TxnVrtyNm = this.selectValue.TxnVrtyNm,
                    FnMkTnDrcCd = this.selectValue.FnMkTnDrcCd
                };
                var result = mService.GetCheckControlDetailQueryList(request, this.CurrentPageSize, this.perPageSize, ref comb);
                // Paging info is read from comb only after the call, because the service fills it
                // through the ref argument.
                this.SetPageInfo(comb);
                this.CheckControlDetailQueryList = this.BindingDetailInfo(result);
                this.IsNodata = this.CheckControlDetailQueryList.Count < 1;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "核准单明细查询失败", new ExceptonMessageWindow());
            }
        }

        private ObservableCollection<CheckControlDetailQueryModel> BindingDetailInfo(List<ApvlGRP> list)
        {
            var result = new ObservableCollection<CheckControlDetailQueryModel>();
            if (list == null)
            {
                return result;
            }
            foreach (var obj in list)
            {
                var model = new CheckControlDetailQueryModel();
                model.ApvlArID = obj.ApvlArID;
                model.LCSCd = obj.LCSCd;
                // Null codes stay null instead of being looked up; any other code is replaced by
                // the name the parameter table returns under the fixed entity code.
                model.ASPDTpCd = obj.ASPDTpCd == null ? null : handler.GetParamNmBySrcEntIdAndVal("128472", obj.ASPDTpCd);
                model.TxnVrtyECD = obj.TxnVrtyECD;
                model.TxnVrtyNm = obj.TxnVrtyNm;
                model.CmdtyARVrtyID = obj.CmdtyARVrtyID;
                model.VrtyNm = obj.VrtyNm;
                model.FnMkTnDrcCd = obj.FnMkTnDrcCd;
                model.FnMkTnDrcCdDisplay = obj.FnMkTnDrcCd == null ? null : handler.GetParamNmBySrcEntIdAndVal("112938", obj.FnMkTnDrcCd);
                // A blank quantity leaves the model value unset. Non-numeric text makes
                // decimal.Parse throw FormatException, which QueryData's catch reports; the list
                // then keeps its previous rows, although paging info has already been updated.
                if (!string.IsNullOrWhiteSpace(obj.BulkCmdtyMDlTxnNum))
                {
                    model.BulkCmdtyMDlTxnNum = decimal.Parse(obj.BulkCmdtyMDlTxnNum);
                }
                if (!string.IsNullOrWhiteSpace(obj.BulkCmdtyApvlSlTxnNum))
                {
                    model.BulkCmdtyApvlSlTxnNum = decimal.Parse(obj.BulkCmdtyApvlSlTxnNum);
                }
                model.TxnDt = obj.TxnDt;
                model.ExpDt = obj.ExpDt;
                model.HdlInstNm = obj.HdlInstNm;
                result.Add(model);
            }
            return result;
        }
    }
}
