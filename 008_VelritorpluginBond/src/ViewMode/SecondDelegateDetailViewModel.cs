/*
 * Shows the details of one customer bid order placed in an additional issuance session and lets
 * the user commit, modify, recall, download or print it. ViewLoaded first loads the bond issuance
 * data through InitBondInfo, then the order itself through InitFXInfo, and finally sets the three
 * button-enable flags from the order status code and the bidding deadline. The order response is
 * kept in a field because OnCommitAction later rebuilds a submit request from it. Each command
 * handler that changes the order closes the window once the call succeeds, while failures are
 * shown through ExManager and leave the window open.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Communication.Msg;
using Allemex.Core.Ex;
using System.ComponentModel.Composition;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Allemex.Communication.VO.P8.A0541H003;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Allemex.Core.Extension;
using Allemex.Common.StaticData;
using Velritor.Plugin.Bond.Model;
using Allemex.Communication.VO.P8.A0541H017;
using Velritor.Plugin.Bond.Helper;
using Allemex.Communication.VO.P8.A0541H022;
using Allemex.Common.Service;
using Allemex.Common.Env;
using Velritor.Frame.CommonControl;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541H053;
using Velritor.Plugin.Bond.View;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P8.A0541H023;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// Receives its identifiers through the constructor and does all remote loading in ViewLoaded,
    /// so the bound properties stay empty until the view has loaded.
    /// </summary>
    public class SecondDelegateDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in the constructor and used to read the order detail and to recall the order.
        /// </summary>
        private IMyBondEntrustBllService myBondEntrustBllService;
        /// <summary>
        /// Created in the constructor and used for the bond issuance query, the bid-row query and
        /// the commit.
        /// </summary>
        private ITrenderBllService trenderService;
        /// <summary>
        /// Bidding deadline parsed in InitBondInfo; it stays null if that load fails or there is no
        /// bond data, and a null value disables commit, modify and recall.
        /// </summary>
        private DateTime? endTime;
        /// <summary>
        /// Order detail from InitFXInfo, kept so OnCommitAction can copy its trader, variety and FX
        /// values into the submit request.
        /// </summary>
        private ResponseA0541H023 response;
        /// <summary>
        /// Starts as an empty collection, so OnCommitAction iterates over nothing when no bid rows
        /// were loaded.
        /// </summary>
        private ObservableCollection<BWInfo> bWDataSource= new ObservableCollection<BWInfo>();

        public string BondBidInvIssuInfId { get; set; }
        /// <summary>
        /// Identifies the order in the detail query, the download and print requests, the commit
        /// request, the recall and the modify view.
        /// </summary>
        public string CstEntrstOrdrRcrdId { get; set; }
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// Filled from the order response; it is the status code that the three Set*Enable methods
        /// test.
        /// </summary>
        public string CstBidOrdrStCd { get; set; }
        /// <summary>
        /// Copied from the order response and sent back unchanged on both commit and recall.
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
        public string AdlFldHpnInd { get; set; }
        /// <summary>
        /// Unit code from the bond data; it selects the bid column label, is passed to
        /// BWInfoHelper, triggers the scaling in OnCommitAction and is sent in the commit request.
        /// </summary>
        public string TxnNumUnCd { get; set; }

        private string bondFullNm;

        public string BondFullNm
        {
            get { return bondFullNm; }
            set { Set(() => BondFullNm, ref bondFullNm, value); }
        }

        private string bondTpVal;

        public string BondTpVal
        {
            get { return bondTpVal; }
            set { Set(() => BondTpVal, ref bondTpVal, value); }
        }

        private string issuNum;

        public string IssuNum
        {
            get { return issuNum; }
            set { Set(() => IssuNum, ref issuNum, value); }
        }

        private string adlFldHgstVldBidNum;

        public string AdlFldHgstVldBidNum
        {
            get { return adlFldHgstVldBidNum; }
            set { Set(() => AdlFldHgstVldBidNum, ref adlFldHgstVldBidNum, value); }
        }

        private string bondShrtNm;

        public string BondShrtNm
        {
            get { return bondShrtNm; }
            set { Set(() => BondShrtNm, ref bondShrtNm, value); }
        }

        private string bondDdlnYr;

        public string BondDdlnYr
        {
            get { return bondDdlnYr; }
            set { Set(() => BondDdlnYr, ref bondDdlnYr, value); }
        }

        /// <summary>
        /// Bid rows edited in the view; OnCommitAction turns each row that has a serial number into
        /// a request entry.
        /// </summary>
        public ObservableCollection<BWInfo> BWDataSource
        {
            get { return bWDataSource; }
            set { Set(() => BWDataSource, ref bWDataSource, value); }
        }

        private string dstrMtdVal;

        public string DstrMtdVal
        {
            get { return dstrMtdVal; }
            set { Set(() => DstrMtdVal, ref dstrMtdVal, value); }
        }

        private string tsInstCdVal;

        public string TsInstCdVal
        {
            get { return tsInstCdVal; }
            set { Set(() => TsInstCdVal, ref tsInstCdVal, value); }
        }

        private string fnMkTnVrtyVal;

        public string FnMkTnVrtyVal
        {
            get { return fnMkTnVrtyVal; }
            set { Set(() => FnMkTnVrtyVal, ref fnMkTnVrtyVal, value); }
        }

        private string dstrEpsRetMtdVal;

        public string DstrEpsRetMtdVal
        {
            get { return dstrEpsRetMtdVal; }
            set { Set(() => DstrEpsRetMtdVal, ref dstrEpsRetMtdVal, value); }
        }

        private string trdrNm;

        public string TrdrNm
        {
            get { return trdrNm; }
            set { Set(() => TrdrNm, ref trdrNm, value); }
        }

        private string mainRsplTrdrNm;

        public string MainRsplTrdrNm
        {
            get { return mainRsplTrdrNm; }
            set { Set(() => MainRsplTrdrNm, ref mainRsplTrdrNm, value); }
        }

        private string pstcrptRmrk;

        public string PstcrptRmrk
        {
            get { return pstcrptRmrk; }
            set { Set(() => PstcrptRmrk, ref pstcrptRmrk, value); }
        }

        private bool commitEnabled;
        /// <summary>
        /// Set only by SetCommitEnable, after both loads have run.
        /// </summary>
        public bool CommitEnabled
        {
            get { return commitEnabled; }
            set { Set(() => CommitEnabled, ref commitEnabled, value); }
        }

        private bool reCallEnabled;
        /// <summary>
        /// Set by SetReCallEnable and cleared after a successful recall.
        /// </summary>
        public bool ReCallEnabled
        {
            get { return reCallEnabled; }
            set { Set(() => ReCallEnabled, ref reCallEnabled, value); }
        }

        private bool modifyEnabled;
        public bool ModifyEnabled
        {
            get { return modifyEnabled; }
            set { Set(() => ModifyEnabled, ref modifyEnabled, value); }
        }

        private string tranderBwValue;

        public string TranderBwValue
        {
            get { return tranderBwValue; }
            set { Set(() => TranderBwValue, ref tranderBwValue, value); }
        }

        private ICommand closeCommand;

        /// <summary>
        /// Each command is created on first read and then reused, so the binding always gets the
        /// same instance.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        private ICommand downLoadRenderCommand;

        public ICommand DownLoadRenderCommand
        {
            get
            {
                return downLoadRenderCommand ?? (downLoadRenderCommand = new RelayCommand(OnDownLoadRenderAction));
            }
        }

        private ICommand printRenderCommand;

        public ICommand PrintRenderCommand
        {
            get
            {
                return printRenderCommand ?? (printRenderCommand = new RelayCommand(OnPrintRenderAction));
            }
        }

        private ICommand modifyCommand;

        public ICommand ModifyCommand
        {
            get
            {
                return modifyCommand ?? (modifyCommand = new RelayCommand(OnModifyAction));
            }
        }

        private ICommand commitCommand;

        public ICommand CommitCommand
        {
            get
            {
                return commitCommand ?? (commitCommand = new RelayCommand(OnCommitAction));
            }
        }

        private ICommand reCallCommand;

        public ICommand ReCallCommand
        {
            get
            {
                return reCallCommand ?? (reCallCommand = new RelayCommand(OnReCallAction));
            }
        }

        /// <summary>
        /// Taken from the bond data's BidInvObjMtdCd and passed on to BWInfoHelper when building
        /// the bid rows.
        /// </summary>
        public string BidTypes { get; private set; }

        /// <summary>
        /// Only stores the identifiers and creates the two services, and makes no remote calls.
        /// </summary>
        public SecondDelegateDetailViewModel(string bondBidInvIssuInfId,string cstEntrstOrdrRcrdId,string adlFldHpnInd)
        {
            this.FlowType = FlowType.SecondDelegate;
            this.SubFlowType = PageSubFlowType.SecondEntrustDetail;
            this.BondBidInvIssuInfId = bondBidInvIssuInfId;
            this.CstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId;
            this.AdlFldHpnInd = adlFldHpnInd;
            this.myBondEntrustBllService = new MyBondEntrustBllService();
            this.trenderService = new TrenderBllService();
        }

        /// <summary>
        /// The order matters: InitFXInfo reads TxnNumUnCd, BidTypes and AdlFldHgstVldBidNum set by
        /// InitBondInfo, and the enable methods need endTime from the first load and CstBidOrdrStCd
        /// from the second.
        /// </summary>
        public override void ViewLoaded()
        {
            InitBondInfo();
            InitFXInfo();
            SetCommitEnable(CstBidOrdrStCd, endTime);
            SetModifyEnable(CstBidOrdrStCd, endTime);
            SetReCallEnable(CstBidOrdrStCd, endTime);
        }

        private void InitBondInfo()
        {
            try
            {
                // Both optional arguments are passed as null; a null result only falls back to the
                // plain title.
                ResponseA0541H003 reg = trenderService.GetBoodTrender(BondBidInvIssuInfId, null, null);
                if (reg != null)
                {
                    BondFullNm = reg.BondFullNm;
                    BondTpVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, reg.BondTpCd);
                    this.BondShrtNm = reg.BondShrtNm;
                    // The window title is the short bond name followed by a fixed suffix.
                    this.Title = reg.BondShrtNm + "追加场委托详情";
                    this.BondDdlnYr = reg.TrmYr;
                    // Displays the responsible trader's name and contact phone joined by one
                    // space.
                    this.MainRsplTrdrNm = reg.MainRsplTrdrNm + " " + reg.CtcPsnTel;
                    this.TxnNumUnCd = reg.TxnNumUnCd;
                    this.BidTypes = reg.BidInvObjMtdCd;
                    this.IssuNum = reg.IssuNum;
                    // Code "0806" selects one label for the bid column; any other value, null
                    // included, selects the other.
                    if ("0806" == TxnNumUnCd)
                    {
                        this.TranderBwValue = "投标面值（万元）";
                    }else
                    {
                        this.TranderBwValue = "投标面值（亿元）";
                    }
                    // A null result from ToNullableMillion leaves the property null, and
                    // InitFXInfo later parses this value.
                    AdlFldHgstVldBidNum = reg.AdlFldHgstVldBidNum.ToNullableMillion()?.ToString();
                    // Joins the bid date and the end time and parses the result as an 8-digit date
                    // followed by a 6-digit time.
                    endTime = (reg.BidInvDt+reg.AddtIssuBidInvEdTm).ParseDateNullValue("yyyyMMddHHmmss");

                }
                else
                {
                    this.Title = "追加场委托详情";
                }

            }
            catch (Exception ex)
            {
                // After a failure nothing further is set, so endTime stays null and every action
                // button ends up disabled.
                ExManager.ProcessException(ex, "招标债券发行详情信息查询失败",new ExceptonMessageWindow());
            }
        }

        private void InitFXInfo()
        {
            try
            {
                // The two trailing arguments are passed as null.
                response = myBondEntrustBllService.RetriveBondEnturstDetail(this.CstEntrstOrdrRcrdId, this.AdlFldHpnInd, null, null);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "分销详情信息查询失败", new ExceptonMessageWindow());
            }
            // Checked after the try, so a failed query is reported and the rest of the method is
            // skipped while response is still null.
            if (response != null)
            {
                this.CstBidOrdrSrcCd = response.CstBidOrdrSrcCd;
                OvrlsttnTrckNo = response.OvrlsttnTrckNo;
                CstBidOrdrStCd = response.CstBidOrdrStCd;
                FnMkTnVrtyVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, response.FnMkTnVrtyCd);
                TrdrNm = response.TrdrNm;
                PstcrptRmrk = response.PstcrptRmrk;
                if (response.FxGroup != null && response.FxGroup.Count > 0)
                {
                    // Only the first FX entry is displayed, and OnCommitAction also reads only
                    // entry 0.
                    FX fx = response.FxGroup.FirstOrDefault();
                    DstrMtdVal= ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, fx.DstrMtdCd);
                    TsInstCdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, fx.TsInstCd);
                    DstrEpsRetMtdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, fx.DstrEpsRetMtdCd);
                    
                }

                try
                {
                    // Queries the bid rows of this issuance for the current company and user, with
                    // fixed values for TrlInd and AdlFldStInd.
                    RequestAO541H017 req = new RequestAO541H017()
                    {
                        BondBidInvIssuInfID = BondBidInvIssuInfId,
                        TrlInd = "0",
                        AdlFldStInd = "1",
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        CstNm = Environments.Instance.CurCompany.CompanyNm,
                        EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,

                    };
                    ResponseA0541H017 result = trenderService.GetBodInfo(req);
                    // Rows are built only when both the queried BwzjGrp and the order's own
                    // BwGroup have entries; otherwise BWDataSource keeps its earlier value.
                    if (result != null && result.BwzjGrp != null && result.BwzjGrp.Count > 0&& response.BwGroup !=null && response.BwGroup.Count>0)
                    {
                        // decimal.Parse throws on a null or non-numeric AdlFldHgstVldBidNum, and
                        // that exception reaches the catch below like a failed query.
                        BWDataSource = BWInfoHelper.SetBwInfo(result.BwzjGrp, response.BwGroup, TxnNumUnCd, BidTypes,true,decimal.Parse(AdlFldHgstVldBidNum));
                    }

                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "标书详情信息查询失败", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Commit is possible only for status "00" with a deadline that is later than
        /// TimeUtil.GetCurrentTime().
        /// </summary>
        private void SetCommitEnable(string cstBidOrdrStCd, DateTime? time)
        {
            if (cstBidOrdrStCd == "00")
            {
                this.CommitEnabled = time != null && time.Value > Allemex.Common.Utils.TimeUtil.GetCurrentTime();
            }
            else
            {
                this.CommitEnabled = false;
            }
        }

        /// <summary>
        /// Unlike commit, modify is allowed for every status except "06", including a null or blank
        /// status, as long as the deadline is still in the future.
        /// </summary>
        private void SetModifyEnable(string cstBidOrdrStCd, DateTime? time)
        {
            if (string.IsNullOrWhiteSpace(cstBidOrdrStCd) || cstBidOrdrStCd != "06")
            {
                this.ModifyEnabled = time != null && time.Value > Allemex.Common.Utils.TimeUtil.GetCurrentTime();
            }
            else
            {
                this.ModifyEnabled = false;
            }
        }

        /// <summary>
        /// Recall is possible only for statuses "01", "02" and "05", and only before the deadline;
        /// every other status disables it.
        /// </summary>
        private void SetReCallEnable(string cstBidOrdrStCd, DateTime? time)
        {
            if (cstBidOrdrStCd == "01" || cstBidOrdrStCd == "02" || cstBidOrdrStCd == "05")
            {
                if (time != null && time.Value > Allemex.Common.Utils.TimeUtil.GetCurrentTime())
                {
                    this.ReCallEnabled = true;
                }
                else
                {
                    this.ReCallEnabled = false;
                }
            }
            else
            {
                this.ReCallEnabled = false;
            }
        }



        private void OnCloseAction()
        {
            this.Window.Close();
        }

        /// <summary>
        /// An empty or null file name from the save dialog skips the request, so nothing is
        /// downloaded.
        /// </summary>
        private void OnDownLoadRenderAction()
        {
            string fileName = "";
            fileName = SaveFileHelper.SaveFileDialog(BondFullNm + "投标委托书详情", "word文档*.docx|*.docx");

            if (!string.IsNullOrEmpty(fileName))
            {
                RequestA0541H053 req = new RequestA0541H053();
                // The additional-session indicator is sent as a fixed "1" here and in the print
                // request, not taken from AdlFldHpnInd.
                req.AdlFldHpnInd = "1";
                req.CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId;
                req.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                try
                {
                    CommonService.Download(req, "A0541H053", fileName);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "委托投标书下载失败", new ExceptonMessageWindow());
                }
            }
        }

        private void OnPrintRenderAction()
        {
            string fileName = "";
            try
            {
                // The document goes to a fixed temp path under the application base directory, and
                // that same path is then given to PrintHelper.
                fileName = AppDomain.CurrentDomain.BaseDirectory + "\\temp\\标书.docx";
                RequestA0541H053 req = new RequestA0541H053();
                req.AdlFldHpnInd = "1";
                req.CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId;
                req.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                CommonService.Download(req, "A0541H053", fileName);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "委托投标书下载失败", new ExceptonMessageWindow());
                // Returns after a failed download so that printing is not attempted without a
                // file.
                return;
            }
            try
            {
                PrintHelper.PrintDoc(fileName);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打印失败", new ExceptonMessageWindow());
            }

        }

        private void OnCommitAction()
        {
            // FxGroup must hold at least one entry, because response.FxGroup[0] is read below,
            // outside the try block.
            if (response == null || response.FxGroup == null || response.FxGroup.Count == 0)
            {
                ConfirmMessageBox.Show("数据缺失");
                return;
            }
            // The request is built again from the stored response and the current bid rows instead
            // of being read back from the server.
            RequestA0541H022 req = new RequestA0541H022();
            req.CstID = Environments.Instance.CurCompany.CompanyId;
            req.CstNm = Environments.Instance.CurCompany.CompanyNm;
            req.AdlFldHpnInd = "1";
            req.AdlFldOrdrStCd = "";
            req.BondBidInvIssuInfID = this.BondBidInvIssuInfId;
            req.BWGROUP = new List<BW>();
            foreach (BWInfo bwInfo in BWDataSource)
            {
                BW bw = new BW();
                decimal bdBidNum;
                if ("0808" == TxnNumUnCd && decimal.TryParse(bwInfo.BwValue, out bdBidNum))
                {
                    // Under unit "0808" the entered value is multiplied by 10000 before sending.
                    // For example, "1.5" becomes "15000.0". A non-numeric BwValue is sent as
                    // entered.
                    bw.BdBidNum = (bdBidNum*10000).ToString();
                }
                else
                {
                    bw.BdBidNum = bwInfo.BwValue;
                }
                
                bw.BdInMrg = bwInfo.BdInmrg;
                bw.BidBdVal = bwInfo.BidBdVal;
                bw.RcrdValSN = bwInfo.Sn;
                // A row with no serial number is left out of BWGROUP, so if every row lacks one
                // the commit stops at the check below.
                if (!string.IsNullOrEmpty(bwInfo.Sn))
                {
                    req.BWGROUP.Add(bw);
                }
                
            }
            if (req.BWGROUP == null|| req.BWGROUP.Count<1)
            {
                ConfirmMessageBox.Show("无有效投标");
                return;
            }
            // The remaining order fields come from the stored response or are sent empty, and the
            // distributor fields are copied from FxGroup entry 0.
            req.CstBidOrdrSrcCd = "0";
            req.CstBidOrdrStCd = "";
            req.CstCtcTel = "";
            req.DstrMtdCd = response.FxGroup[0].DstrMtdCd;
            req.EmpeCtcPsnIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            req.EmpeCtcPsnNm = Environments.Instance.CurUser.EntpOprNm;
            req.EMPEIDLANDNM= Environments.Instance.CurUser.EmpeIdLandNm;
            req.EMPENM= Environments.Instance.CurUser.EntpOprNm;
            req.FnMkTnOpntID = "";
            req.FnMkTnOpntNm = "";
            req.FnMkTnVrtyCd = response.FnMkTnVrtyCd;
            req.TrdrID = response.TrdrId;
            req.TrdrNm = response.TrdrNm;
            req.CstEntrstOrdrRcrdID = this.CstEntrstOrdrRcrdId;
            req.OvrlsttnTrckNo = response.OvrlsttnTrckNo;
            req.FXGROUP = new List<FX>();
            FX fx = new FX();
            fx.BlngInsNo = "";
            fx.TELTEVANInsChnFullNm = "";
            fx.TELTEVANInsChnShrtNm = "";
            fx.CostRetPct = "";
            fx.CstEntrstDstrDlRcrdId = response.FxGroup[0].CstEntrstDstrDlRcrdId;
            fx.DstrEpsRetMtdCd = response.FxGroup[0].DstrEpsRetMtdCd;
            fx.DstrMtdCd = response.FxGroup[0].DstrMtdCd;
            fx.OrgInstRgonCd = "";
            fx.RcrdValSN = "";
            fx.TsInstCd = response.FxGroup[0].TsInstCd;
            req.FXGROUP.Add(fx);
            req.IssuHpnInd = "";
            req.MoveTelNo = Environments.Instance.CurUser.MoveTelNo;
            req.PstcrptRmrk = this.PstcrptRmrk;
            // Fixed record type "02" is sent with every commit.
            req.RcrdMgTpCd = "02";
            req.TxnNumUnCd = TxnNumUnCd;
            try
            {
                // The window closes only after SubmitOrSaveOrder returns; an exception keeps it
                // open and shows the error.
                trenderService.SubmitOrSaveOrder(req);
                ConfirmMessageBox.Show("提交委托成功");
                this.Window.Close();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "提交委托失败", new ExceptonMessageWindow());
            }

        }

        /// <summary>
        /// The edit window is given the same identifiers and From.Detail.
        /// </summary>
        private void OnModifyAction()
        {
            SecondTenderWindow window = new SecondTenderWindow();
            window.DataContext = new SecondTenderViewModel(this.BondBidInvIssuInfId,this.CstEntrstOrdrRcrdId,this.AdlFldHpnInd,From.Detail);
            // This window is hidden while the modal edit dialog runs and is then closed whatever
            // the dialog's result, so it is not reloaded afterwards.
            this.Window.Hide();
            window.ShowDialog();
            this.Window.Close();
        }

        private void OnReCallAction()
        {
            // Nothing happens unless the user confirms with OK.
            if (ConfirmMessageBox.ShowConfirm("是否撤销") == MessageBoxResult.OK)
            {
                try
                {
                    // Passes the fixed codes "05" and "0" together with the stored tracking number
                    // and indicator.
                    myBondEntrustBllService.ReCallBondEnturst(BondBidInvIssuInfId, CstEntrstOrdrRcrdId, "05", "0", OvrlsttnTrckNo, AdlFldHpnInd);
                    // Disables the button before the success message and close, so it cannot be
                    // pressed again while the message box is open.
                    ReCallEnabled = false;
                    ConfirmMessageBox.Show("撤销委托成功");
                    this.Window.Close();
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "撤销委托失败", new ExceptonMessageWindow());

                }
            }

        }
    }
}
