/*
 * Backs a view for merging first-half distribution trades: on construction it queries the service
 * for mergeable entries, turns their codes into display text and fills MegerList plus a set of
 * summary properties. The response object is kept in resp, because the merge command sends three
 * record IDs from it to the service. MergeEnabled and MergeStatus are flipped together, by the
 * query when an entry with DstrShowTpCd "3" comes back and by the command after a merge succeeds.
 * The constructor runs the query before the summary step, and the summary only reads entries the
 * query has already converted.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Allemex.Common.UIFrame.View;
using Allemex.Common.StaticData;
using Velritor.Plugin.Bond.Model;
using Allemex.Communication.VO.P8.A0541H073;
using Allemex.Communication;
using Allemex.Core.Extension;
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Core.Ex;
using Velritor.Frame.CommonControl;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class FirstHalfMergeViewModel : BaseViewModel
    {
        private IFirstHalfBllService iFirstHalfBllService;
        /// <summary>
        /// 发行人报价信息ID
        /// </summary>
        private string bondBidInvIssuInfID;

        /// <summary>
        /// Latest query response, or null when the query threw; OnMergeAction does nothing while it
        /// is null.
        /// </summary>
        private ResponseA0541H073 resp;

        #region 属性
        private string dstrShowTpCd; //券种简称

        public string DstrShowTpCd
        {
            get { return dstrShowTpCd; }
            set { Set(() => DstrShowTpCd, ref dstrShowTpCd, value); }
        }

        private string buyNum; //购买量（手）

        public string BuyNum
        {
            get { return buyNum; }
            set { Set(() => BuyNum, ref buyNum, value); }
        }

        private string dstrMtdCd; //分销方式

        public string DstrMtdCd
        {
            get { return dstrMtdCd; }
            set { Set(() => DstrMtdCd, ref dstrMtdCd, value); }
        }

        private string costRetPct; //发行手续费率（%）

        public string CostRetPct
        {
            get { return costRetPct; }
            set { Set(() => CostRetPct, ref costRetPct, value); }
        }

        private string fnMkTnVrtyCd; //品种属性

        public string FnMkTnVrtyCd
        {
            get { return fnMkTnVrtyCd; }
            set { Set(() => FnMkTnVrtyCd, ref fnMkTnVrtyCd, value); }
        }

        private string fullPrc; //券面总额（万元）

        public string FullPrc
        {
            get { return fullPrc; }
            set { Set(() => FullPrc, ref fullPrc, value); }
        }

        private string insnFullPrc; //保费总额

        public string InsnFullPrc
        {
            get { return insnFullPrc; }
            set { Set(() => InsnFullPrc, ref insnFullPrc, value); }
        }

        private string mtSlReHpnInd; //路径

        public string MtSlReHpnInd
        {
            get { return mtSlReHpnInd; }
            set { Set(() => MtSlReHpnInd, ref mtSlReHpnInd, value); }
        }

        private string tsInstCd; //报价机构

        public string TsInstCd
        {
            get { return tsInstCd; }
            set { Set(() => TsInstCd, ref tsInstCd, value); }
        }

        private string dstrEpsRetMtdCd; //手续费返还方式 

        public string DstrEpsRetMtdCd
        {
            get { return dstrEpsRetMtdCd; }
            set { Set(() => DstrEpsRetMtdCd, ref dstrEpsRetMtdCd, value); }
        }
        private ObservableCollection<MegerInfo> megerList;

        public ObservableCollection<MegerInfo> MegerList
        {
            get { return megerList; }
            set { Set(() => MegerList, ref megerList, value); }
        }

        /// <summary>
        /// Starts true and is only ever set to false, by InitA0541H073 or after a successful merge.
        /// </summary>
        private bool mergeEnabled = true;

        public bool MergeEnabled
        {
            get { return mergeEnabled; }
            set { Set(() => MergeEnabled, ref mergeEnabled, value); }
        }

        /// <summary>
        /// Starts Hidden and is set to Visible at the same points where MergeEnabled becomes false.
        /// </summary>
        private Visibility mergeStatus = Visibility.Hidden;

        public Visibility MergeStatus
        {
            get { return mergeStatus; }
            set { Set(() => MergeStatus, ref mergeStatus, value); }
        }
        #endregion

        #region 构造

        /// <summary>
        /// Stores the ID and service before InitA0541H073, which needs both. Vo_sendMsg is skipped
        /// when the query threw or returned no rows (MegerList then stays null) or when every row
        /// had DstrShowTpCd "3" (the list is empty).
        /// </summary>
        public FirstHalfMergeViewModel(string bondBidInvIssuInfID, IFirstHalfBllService iFirstHalfBllService)
        {
            this.bondBidInvIssuInfID = bondBidInvIssuInfID;
            this.iFirstHalfBllService = iFirstHalfBllService;
            InitA0541H073();
            if (MegerList != null && MegerList.Count > 0)
            {
                Vo_sendMsg();
            }
        }

        private void InitA0541H073()
        {
            // Clearing resp first means a failed query leaves it null rather than holding an
            // earlier result.
            resp = null;
            try
            {
                string tsInstId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                string tsInstCd = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
                resp = iFirstHalfBllService.SelectA0541H073(this.bondBidInvIssuInfID, tsInstId, tsInstCd);
            }
            catch (Exception ex)
            {

                // The exception is handled here and not rethrown, so construction continues with
                // resp null and MegerList unset.
                ExManager.ProcessException(ex, "可合并交易列表查询失败", new ExceptonMessageWindow());
            }
            if (resp != null && resp.Grp != null && resp.Grp.Count > 0)
            {
                foreach (var item in resp.Grp)
                {
                    // Any one such entry is enough to disable merging for the whole view.
                    if (item.DstrShowTpCd == "3")
                    {
                        MergeEnabled = false;
                        MergeStatus = Visibility.Visible;
                    }
 
                }
                // Entries with DstrShowTpCd "3" are left out of the list but still count toward
                // the check above.
                MegerList = new ObservableCollection<MegerInfo>(resp.Grp.Where(p => p.DstrShowTpCd != "3").ToList().Map<MegerVO, MegerInfo>());
                foreach (var item in MegerList)
                {
                    // This line has to run before DstrMtdCd is overwritten below, since it tests
                    // the raw code "0". Any other code shows "--".
                    item.FnMkTnVrtyCd = item.DstrMtdCd == "0" ? ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, item.FnMkTnVrtyCd) : "--";
                    item.DstrShowTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("324278", item.DstrShowTpCd);
                    item.DstrMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, item.DstrMtdCd); //分销方式
                    item.DstrEpsRetMtdCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, item.DstrEpsRetMtdCd); //手续费返还方式
                    // Only "1" maps to the multi-path text; every other value, including null,
                    // becomes the single-path text.
                    item.MtSlReHpnInd = item.MtSlReHpnInd == "1" ? "多路径" : "单路径";
                    item.TsInstCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, item.TsInstCd);
                    decimal coe;
                    // A rate that fails to parse is kept as-is. Example: "0.015" becomes 1.500
                    // after multiplying by 100, because decimal keeps the scale, so the text is
                    // "1.500".
                    if (decimal.TryParse(item.CostRetPct, out coe))
                    {
                        item.CostRetPct = (coe * 100).ToString();
                    }
                }
            }
        }



        #endregion

        #region 命令
        private ICommand mergeCommand;

        public ICommand MergeCommand
        {
            get
            {
                // Created on first access and then reused, so every binding shares one command
                // instance.
                return mergeCommand ?? (mergeCommand = new RelayCommand(OnMergeAction));
            }
        }

        /// <summary>
        /// Sends resp's IDs rather than anything from MegerList, so it merges whatever the
        /// constructor's query returned.
        /// </summary>
        private void OnMergeAction()
        {
            if (resp != null)
            {
                try
                {
                    // Anything other than OK, including closing the dialog, cancels without
                    // calling the service.
                    if (ConfirmMessageBox.ShowConfirm("一级半分销合并", "合并后不可以修改，请确认是否合并") != MessageBoxResult.OK)
                    {
                        return;
                    }
                    iFirstHalfBllService.InsertA0541H074(resp.CstEntrstOrdrRcrdID, resp.CstEntrstDstrDlRcrdID, resp.Lvl1HlfDstrOrdrRcrdID);
                    ConfirmMessageBox.Show("合并成功");
                    // Reached only when the insert did not throw; after a failure the button stays
                    // enabled for another try.
                    MergeEnabled = false;
                    MergeStatus = Visibility.Visible;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "交易合并失败", new ExceptonMessageWindow());
                }
            }
        }

        #endregion



        /// <summary>
        /// Builds a combined row from MegerList. The first entry fills every field, because the
        /// local strings all start empty and the else branch appends onto them. Each later entry
        /// sums BuyNum and overwrites the other fields with its own values.
        /// </summary>
        private void Vo_sendMsg()
        {
            string dstrShowTpCd = "";//券种简称
            string buyNum = ""; //购买量（手）
            string dstrMtdCd = "";//分销方式
            string costRetPct = "";//发行手续费率（%）
            string fnMkTnVrtyCd = "";//品种属性
            string fullPrc = ""; //券面总额（万元）
            string insnFullPrc = "";//保费总额
            string mtSlReHpnInd = ""; //路径
            string tsInstCd = ""; //报价机构
            string dstrEpsRetMtdCd = ""; //手续费返还方式 
            foreach (var item in MegerList)
            {
                // The first branch runs once dstrShowTpCd holds text, so from the second entry
                // onward as long as the first entry's display name was not empty.
                if (!string.IsNullOrEmpty(dstrShowTpCd))
                {
                    dstrShowTpCd = "合并分销";
                    decimal d1, d2;
                    // Example: BuyNum "10" then "20" gives "30". If either value fails to parse,
                    // the running total is kept unchanged.
                    if (decimal.TryParse(buyNum, out d1) && decimal.TryParse(item.BuyNum, out d2))
                    {
                        buyNum = (d1 + d2).ToString();
                    }
                    // These fields keep only the last entry's values, not a combination of all
                    // entries.
                    dstrMtdCd = item.DstrMtdCd;
                    costRetPct = item.CostRetPct;
                    fnMkTnVrtyCd = item.FnMkTnVrtyCd;
                    fullPrc = item.FullPrc;
                    insnFullPrc = item.InsnFullPrc;
                    mtSlReHpnInd = item.MtSlReHpnInd;
                    tsInstCd = item.TsInstCd;
                    dstrEpsRetMtdCd = item.DstrEpsRetMtdCd;

                }
                else
                {
                    dstrShowTpCd += item.DstrShowTpCd;
                    buyNum += item.BuyNum;
                    dstrMtdCd += item.DstrMtdCd;
                    costRetPct += item.CostRetPct;
                    fnMkTnVrtyCd += item.FnMkTnVrtyCd;
                    fullPrc += item.FullPrc;
                    insnFullPrc += item.InsnFullPrc;
                    mtSlReHpnInd += item.MtSlReHpnInd;
                    tsInstCd += item.TsInstCd;
                    dstrEpsRetMtdCd += item.DstrEpsRetMtdCd;
                }
            }
            // Public properties are assigned once at the end, so bindings see only the finished
            // summary.
            this.DstrShowTpCd = dstrShowTpCd;
            this.BuyNum = buyNum;
            this.DstrMtdCd = dstrMtdCd;
            this.CostRetPct = costRetPct;
            this.FnMkTnVrtyCd = fnMkTnVrtyCd;
            this.FullPrc = fullPrc;
            this.InsnFullPrc = insnFullPrc;
            this.MtSlReHpnInd = mtSlReHpnInd;
            this.TsInstCd = tsInstCd;
            this.DstrEpsRetMtdCd = dstrEpsRetMtdCd;
        }
    }
}
