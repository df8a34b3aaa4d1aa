/*
 * Shows the details of a first-session bid entrust and drives its actions. On load it queries the
 * bond issue, the entrust record and the bid-target rows, and fills the bindable display
 * properties from them. It then sets whether commit, modify and recall are enabled, based on the
 * entrust status code and the bid deadline. InitBondInfo must run before InitFXInfo, because the
 * second step reads TxnNumUnCd, BidTypes and IssuNum set by the first. The response field keeps
 * the entrust detail for OnCommitAction, which rebuilds a submit request from it and the BW rows;
 * other commands close, download, print, reopen for editing or recall.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.Helper;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H017;
using Allemex.Communication.VO.P8.A0541H022;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H053;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using DateTimeExtension = Allemex.Core.Extension.DateTimeExtension;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// View model for the entrust detail window; the Window it closes and hides comes from
    /// BaseViewModel.
    /// </summary>
    public class FirstDelegateDetailViewModel : BaseViewModel
    {
        //招标债券发起主键        
        public string BondBidInvIssuInfId { get; set; }
        //场次主键
        public string CstEntrstOrdrRcrdId { get; set; }
        //发布附加标识
        public string AdlFldHpnInd { get; set; }
        //当前分销商的来源码
        public string CstBidOrdrSrcCd { get; set; }
        //当前分销商的类型码 来源于subType
        public string CstBidOrdrStCd { get; set; }
        //当前能看到的是否分销商自己提交的信息
        public string OvrlsttnTrckNo { get; set; }

        #region 字段
        //债券全称
        private string bondFullNm;
        /// <summary>
        /// Every bindable property below uses MvvmLight's Set, which stores the value and raises
        /// PropertyChanged only when the value differs, so the view refreshes on each real change.
        /// </summary>
        public string BondFullNm
        {
            get { return bondFullNm; }
            set { Set(() => BondFullNm, ref bondFullNm, value); }
        }

        //债券类型
        private string bondTpVal;
        public string BondTpVal
        {
            get { return bondTpVal; }
            set { Set(() => BondTpVal, ref bondTpVal, value); }
        }

        //发行量
        private string issuNum;
        public string IssuNum
        {
            get { return issuNum; }
            set { Set(() => IssuNum, ref issuNum, value); }
        }

        //债券简称
        private string bondShrtNm;
        public string BondShrtNm
        {
            get { return bondShrtNm; }
            set { Set(() => BondShrtNm, ref bondShrtNm, value); }
        }

        //合同年限
        private string bondDdlnYr;
        public string BondDdlnYr
        {
            get { return bondDdlnYr; }
            set { Set(() => BondDdlnYr, ref bondDdlnYr, value); }
        }

        //投标基准期限
        private string bdNum;
        public string BdNum
        {
            get { return bdNum; }
            set { Set(() => BdNum, ref bdNum, value); }
        }

        //标的上限利率
        private string bdUpLm;
        public string BdUpLm
        {
            get { return bdUpLm; }
            set { Set(() => BdUpLm, ref bdUpLm, value); }
        }

        //标的下限利率
        private string bdLwrLmt;
        public string BdLwrLmt
        {
            get { return bdLwrLmt; }
            set { Set(() => BdLwrLmt, ref bdLwrLmt, value); }
        }
        //计数单位码
        public string TxnNumUnCd { get; set; }
        //投标面额(万/亿)
        private string tranderBwValue;
        /// <summary>
        /// Column caption chosen in InitBondInfo from TxnNumUnCd: the 万元 wording for code "0806",
        /// and the 亿元 wording for any other code, including null.
        /// </summary>
        public string TranderBwValue
        {
            get { return tranderBwValue; }
            set { Set(() => TranderBwValue, ref tranderBwValue, value); }
        }

        //标的列表数据集据
        private ObservableCollection<BWInfo> bWDataSource = new ObservableCollection<BWInfo>();
        /// <summary>
        /// Starts as an empty collection and is replaced only when both the bid-target schema and
        /// the entrust's own BW rows come back non-empty; OnCommitAction turns these rows into the
        /// BW group of its request.
        /// </summary>
        public ObservableCollection<BWInfo> BWDataSource
        {
            get { return bWDataSource; }
            set { Set(() => BWDataSource, ref bWDataSource, value); }
        }
        //分销方式
        private string dstrMtdVal;
        public string DstrMtdVal
        {
            get { return dstrMtdVal; }
            set { Set(() => DstrMtdVal, ref dstrMtdVal, value); }
        }

        //结算机构
        private string tsInstCdVal;
        public string TsInstCdVal
        {
            get { return tsInstCdVal; }
            set { Set(() => TsInstCdVal, ref tsInstCdVal, value); }
        }

        //	金融市场品种
        private string fnMkTnVrtyVal;
        public string FnMkTnVrtyVal
        {
            get { return fnMkTnVrtyVal; }
            set { Set(() => FnMkTnVrtyVal, ref fnMkTnVrtyVal, value); }
        }

        //	分销费用返回方式
        private string dstrEpsRetMtdVal;
        public string DstrEpsRetMtdVal
        {
            get { return dstrEpsRetMtdVal; }
            set { Set(() => DstrEpsRetMtdVal, ref dstrEpsRetMtdVal, value); }
        }

        //交易员
        private string trdrNm;
        public string TrdrNm
        {
            get { return trdrNm; }
            set { Set(() => TrdrNm, ref trdrNm, value); }
        }

        //主要责任人/电话
        private string mainRsplTrdrNm;
        public string MainRsplTrdrNm
        {
            get { return mainRsplTrdrNm; }
            set { Set(() => MainRsplTrdrNm, ref mainRsplTrdrNm, value); }
        }

        //附言
        private string pstcrptRmrk;
        public string PstcrptRmrk
        {
            get { return pstcrptRmrk; }
            set { Set(() => PstcrptRmrk, ref pstcrptRmrk, value); }
        }
        //合计投标占比
        private string occupyRate;
        /// <summary>
        /// Text produced by BWInfoHelper.SetTotal from the current rows, the parsed issue amount
        /// and the unit code; left null when no rows were built.
        /// </summary>
        public string OccupyRate
        {
            get { return occupyRate; }
            set { Set(() => OccupyRate, ref occupyRate, value); }
        }
        //投标类型 0根据债券类型维护表中返回类型1利率2价格
        public string BidTypes { get; private set; }
        //撤销可用
        private bool reCallEnabled;
        /// <summary>
        /// The three enable flags are computed once in ViewLoaded and are not re-evaluated as time
        /// passes, so a window left open past the deadline keeps its buttons until it is reopened.
        /// </summary>
        public bool ReCallEnabled
        {
            get { return reCallEnabled; }
            set { Set(() => ReCallEnabled, ref reCallEnabled, value); }
        }
        //修改可用
        private bool modifyEnabled;
        public bool ModifyEnabled
        {
            get { return modifyEnabled; }
            set { Set(() => ModifyEnabled, ref modifyEnabled, value); }
        }
        //提交可用
        private bool commitEnabled;
        public bool CommitEnabled
        {
            get { return commitEnabled; }
            set { Set(() => CommitEnabled, ref commitEnabled, value); }
        }
        #endregion

        #region Command
        /// <summary>
        /// Each command is created on first read of its property and cached in its backing field,
        /// so the view always binds to the same RelayCommand instance.
        /// </summary>
        private ICommand closeCommand;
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
        #endregion

        /// <summary>
        /// Entrust detail from the last InitFXInfo query; stays null if the query threw, and
        /// OnCommitAction refuses to submit while it is null.
        /// </summary>
        private ResponseA0541H023 response = null;
        //截标时间
        private DateTime? endTime;
        /// <summary>
        /// Only stores the identifiers and creates the services; no query runs until the view calls
        /// ViewLoaded.
        /// </summary>
        public FirstDelegateDetailViewModel(string bondBidInvIssuInfId, string cstEntrstOrdrRcrdId, string adlFldHpnInd)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.FIRSTENTRUSTDETAIL;
            SubFlowType = PageSubFlowType.FirstEntrustDetail;
            BondBidInvIssuInfId = bondBidInvIssuInfId;
            CstEntrstOrdrRcrdId = cstEntrstOrdrRcrdId;
            AdlFldHpnInd = adlFldHpnInd;
            myBondEntrustBllService = new MyBondEntrustBllService();
            trenderService = new TrenderBllService();
        }
        /// <summary>
        /// Field initializers run before the constructor body, so these null assignments do not
        /// undo the services created in the constructor.
        /// </summary>
        private IMyBondEntrustBllService myBondEntrustBllService = null;
        private ITrenderBllService trenderService = null;
        /// <summary>
        /// Order matters: the two queries set endTime and CstBidOrdrStCd, which the three enable
        /// setters read, and an exception in either query is reported without stopping the next
        /// step.
        /// </summary>
        public override void ViewLoaded()
        {
            InitBondInfo();
            InitFXInfo();
            SetCommitEnable(CstBidOrdrStCd, endTime);
            SetModifyEnable(CstBidOrdrStCd, endTime);
            SetReCallEnable(CstBidOrdrStCd, endTime);
        }
        /// <summary>
        /// 查询债券信息
        /// </summary>
        private void InitBondInfo()
        {
            var n = 1;
            try
            {
                // When the service returns null, only the fallback title is set, the other
                // properties stay empty and endTime stays null.
                var bondInfo = trenderService.GetBoodTrender(BondBidInvIssuInfId, null, null);
                if (bondInfo != null)
                {
                    BondFullNm = bondInfo.BondFullNm;
                    // Code values from the response are turned into display names through
                    // ParamHandler, keyed by the parameter group; the same lookup is used for the
                    // other coded fields.
                    BondTpVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, bondInfo.BondTpCd);
                    BondShrtNm = bondInfo.BondShrtNm;
                    Title = bondInfo.BondShrtNm + "首场委托详情";
                    var trmYr = bondInfo.TrmYr.ToNullableDecimal();
                    if (trmYr % n == 0)
                    {
                        BondDdlnYr = trmYr.HasValue ? trmYr.Value + "" : "";
                    }
                    else
                    {
                        BondDdlnYr = trmYr.HasValue ? trmYr.Value.ToString("N2") : "";
                    }
                    BondDdlnYr = bondInfo.TrmYr;
                    BdNum = bondInfo.BdNum;
                    TxnNumUnCd = bondInfo.TxnNumUnCd;
                    if ("0806" == TxnNumUnCd)
                    {
                        TranderBwValue = "投标面值（万元）";
                    }
                    else
                    {
                        TranderBwValue = "投标面值（亿元）";
                    }
                    IssuNum = bondInfo.IssuNum.ToNullableMillion() + "";
                    BidTypes = bondInfo.BidInvObjMtdCd;
                    // The limits arrive as text; a missing or unparsable value leaves the nullable
                    // empty and the display shows "".
                    double? buMu = (bondInfo.BdUpLmVal.ToNullableDouble());
                    double? buMin = (bondInfo.BdLwrLmtVal.ToNullableDouble());
                    // Formatting depends on the bid type: for "1" a limit of 99.5 shows as
                    // "99.5000元/百元"; for "2" a limit of 0.035 is scaled by 100 and shows as
                    // "3.5000%". Any other type leaves both limits unset.
                    if ("1" == BidTypes)
                    {
                        BdUpLm = buMu.HasValue ? buMu.Value.ToString("N4") + "元/百元" : "";
                        BdLwrLmt = buMin.HasValue ? buMin.Value.ToString("N4") + "元/百元" : "";
                    }
                    else if ("2" == BidTypes)
                    {
                        BdUpLm = buMu.HasValue ? (buMu.Value * 100).ToString("N4") + "%" : "";
                        BdLwrLmt = buMin.HasValue ? (buMin.Value * 100).ToString("N4") + "%" : "";
                    }
                    MainRsplTrdrNm = bondInfo.MainRsplTrdrNm + " " + bondInfo.CtcPsnTel;
                    //截止到分场
                    this.endTime = Allemex.Core.Extension.DateTimeExtension.ParseDateNullValue(bondInfo.BidInvDt + bondInfo.BidEdTm, "yyyyMMddHHmmss");
                }
                else
                {
                    Title = "首场委托详情";
                }
            }
            catch (Exception ex)
            {
                // Properties assigned before the exception keep their values; ViewLoaded still
                // goes on to InitFXInfo and the enable setters.
                ExManager.ProcessException(ex, "招标债券发行详情信息查询失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 查询分销详情
        /// </summary>
        private void InitFXInfo()
        {
            // A failed query is reported here, and the method then carries on with whatever
            // response already holds, which is null on first load.
            try
            {
                //获得分销详情                
                response = myBondEntrustBllService.RetriveBondEnturstDetail(CstEntrstOrdrRcrdId, AdlFldHpnInd, null, null);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "分销详情信息查询失败", new ExceptonMessageWindow());
            }

            if (response != null)
            {
                //分销商来源码
                CstBidOrdrSrcCd = response.CstBidOrdrSrcCd;
                //回执单号码
                OvrlsttnTrckNo = response.OvrlsttnTrckNo;
                //当前分销商的类型
                CstBidOrdrStCd = response.CstBidOrdrStCd;
                FnMkTnVrtyVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkTnVrtyCd, response.FnMkTnVrtyCd);
                TrdrNm = response.EmpeCtcPsnNm;
                PstcrptRmrk = response.PstcrptRmrk;
                // Only the first FX entry is shown, and OnCommitAction sends back that same first
                // entry.
                if (response.FxGroup != null && response.FxGroup.Count > 0)
                {
                    //获得集合的第一个对象FX
                    var list = response.FxGroup.FirstOrDefault();
                    DstrMtdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, list.DstrMtdCd);
                    TsInstCdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, list.TsInstCd);
                    DstrEpsRetMtdVal = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, list.DstrEpsRetMtdCd);
                }
                // A separate try, so a failure in the bid-target query leaves the fields filled
                // above in place.
                try
                {
                    //A0541H017债券详情信息查询
                    var rA0541H017 = new RequestAO541H017()
                    {
                        BondBidInvIssuInfID = BondBidInvIssuInfId,
                        TrlInd = "0",
                        AdlFldStInd = "1",
                        CstID = Environments.Instance.CurCompany.CompanyId,
                        CstNm = Environments.Instance.CurCompany.CompanyNm,
                        EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
                    };
                    var responseA0541H017 = trenderService.GetBodInfo(rA0541H017);
                    // Rows are built only when the target schema and the entrust's own BW rows
                    // both exist; otherwise BWDataSource and OccupyRate keep their previous
                    // values.
                    if (responseA0541H017 != null && responseA0541H017.BwscGrp != null && responseA0541H017.BwscGrp.Count > 0
                        && response.BwGroup != null && response.BwGroup.Count > 0)
                    {
                        // IssuNum is parsed with Decimal.Parse, so a blank or non-numeric issue
                        // amount throws here and is reported through the catch below as a
                        // bid-detail failure.
                        BWDataSource = BWInfoHelper.SetBwInfo(responseA0541H017.BwscGrp,
                            response.BwGroup, TxnNumUnCd, BidTypes, false, Decimal.Parse(IssuNum));
                        OccupyRate = BWInfoHelper.SetTotal(BWDataSource, Decimal.Parse(IssuNum), TxnNumUnCd);
                    }
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "标书详情信息查询失败", new ExceptonMessageWindow());
                }
            }
        }
        /// <summary>
        /// 设置提交可用性
        /// </summary>
        /// <param name="cstBidOrdrStCd"> </param>
        /// <param name="time"></param>
        private void SetCommitEnable(string cstBidOrdrStCd, DateTime? time)
        {
            //如果是草稿状态"00" 且现在时间小于结束时间 提交按钮可用
            if (cstBidOrdrStCd == "00")
            {
                // Commit needs draft status "00" and a deadline still in the future; a null
                // deadline always yields false.
                CommitEnabled = time != null && time.Value > TimeUtil.GetCurrentTime();
            }
            else
            {
                CommitEnabled = false;
            }
        }
        private void SetModifyEnable(string cstBidOrdrStCd, DateTime? time)
        {
            //如果不是扫单查看   且现在时间小于结束时间 修改按钮可用
            if (string.IsNullOrWhiteSpace(cstBidOrdrStCd) || cstBidOrdrStCd != "06")
            {
                // Any status other than "06", including null or blank, allows modification as long
                // as the deadline has not passed.
                ModifyEnabled = time != null && time.Value > TimeUtil.GetCurrentTime();
            }
            else
            {
                ModifyEnabled = false;
            }
        }
        /// <summary>
        /// 设置撤销可用性
        /// </summary>
        /// <param name="cstBidOrdrStCd"> </param>
        /// <param name="time"></param>
        private void SetReCallEnable(string cstBidOrdrStCd, DateTime? time)
        {
            //如果是委托中"01" 成功"02" 已截标“05” 且现在时间小于结束时间 撤销
            if (cstBidOrdrStCd == "01" || cstBidOrdrStCd == "02" || cstBidOrdrStCd == "05")
            {
                // Recall is enabled only for statuses "01", "02" and "05", and only while the
                // deadline is later than the current time from TimeUtil.
                if (time != null && time.Value > TimeUtil.GetCurrentTime())
                {
                    ReCallEnabled = true;
                }
                else
                {
                    ReCallEnabled = false;
                }
            }
            else
            {
                ReCallEnabled = false;
            }
        }
        private void OnCloseAction()
        {
            Window.Close();
        }
        private void OnDownLoadRenderAction()
        {
            string filePath = "";
            // An empty path is treated as a cancelled dialog, and nothing is downloaded.
            filePath = SaveFileHelper.SaveFileDialog(BondFullNm + "投标委托书详情", "word文档*.docx|*.docx");
            if (!string.IsNullOrEmpty(filePath))
            {
                // The request always sends "0" as the additional-field flag rather than the
                // AdlFldHpnInd property, together with this record's id and the current company
                // id.
                var requestA0541H053 = new RequestA0541H053 { AdlFldHpnInd = "0", CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId, CstID = Environments.Instance.CurCompany.CompanyId };
                try
                {
                    CommonService.Download(requestA0541H053, "A0541H053", filePath);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "委托投标书下载失败", new ExceptonMessageWindow());
                }
            }
        }
        private void OnPrintRenderAction()
        {
            var filePath = "";
            try
            {
                // Every print downloads to the same file under the application's temp folder and
                // then prints from that path.
                filePath = System.AppDomain.CurrentDomain.BaseDirectory + "\\temp" + "\\标书.docx";
                var requestA0541H053 = new RequestA0541H053 { AdlFldHpnInd = "0", CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId, CstID = Environments.Instance.CurCompany.CompanyId };
                CommonService.Download(requestA0541H053, "A0541H053", filePath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "委托投标书下载失败", new ExceptonMessageWindow());
                // Returning here keeps PrintDoc from running on a file the download did not
                // produce.
                return;
            }
            try
            {
                PrintHelper.PrintDoc(filePath);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "打印失败", new ExceptonMessageWindow());
            }
        }
        private void OnCommitAction()
        {
            // FxGroup[0] is indexed below, so a missing or empty FxGroup is reported as missing
            // data.
            if (response == null || response.FxGroup == null || response.FxGroup.Count < 1)
            {
                ConfirmMessageBox.Show("数据缺失");
                return;
            }
            #region 设置A0541H022入参
            RequestA0541H022 request = new RequestA0541H022();
            /*目的：组织请求体*/
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.CstNm = Environments.Instance.CurCompany.CompanyNm;
            request.AdlFldHpnInd = "0";
            request.AdlFldOrdrStCd = ""; //新增订单状态码  2013-12-26
            //发布主键
            request.BondBidInvIssuInfID = BondBidInvIssuInfId;
            //投标标的集合
            request.BWGROUP = new List<BW>();
            // Each row becomes one BW entry; rows whose Sn is empty are built but not added, so
            // only rows with a serial number are submitted.
            foreach (var item in BWDataSource)
            {
                BW bw = new BW();
                decimal bdBidNum;
                if ("0808" == TxnNumUnCd && decimal.TryParse(item.BwValue, out bdBidNum))
                {
                    // For unit code "0808", each entered value is multiplied by 10000 before
                    // sending, so 1.5 becomes "15000.0". Other codes, and a blank or non-numeric
                    // BwValue, send the value as entered.
                    bw.BdBidNum = (bdBidNum * 10000).ToString();
                }
                else
                {
                    bw.BdBidNum = item.BwValue;
                }
                bw.BdInMrg = item.BdInmrg;
                bw.BidBdVal = item.BidBdVal;
                bw.RcrdValSN = item.Sn;
                if (!string.IsNullOrEmpty(item.Sn))  //目前大于0%
                {
                    request.BWGROUP.Add(bw);
                }
            }
            // If no row carries a serial number, nothing is sent and the user is told there is no
            // valid bid.
            if (request.BWGROUP == null || request.BWGROUP.Count < 1)
            {
                ConfirmMessageBox.Show("无有效投标");
                return;
            }
            //当前分销商的服务方式 0正式 1临时
            request.CstBidOrdrSrcCd = "0";
            //状态时因为修改带过来的，0保存 1需提交
            request.CstBidOrdrStCd = "";
            //当前分销商客户联系电话
            request.CstCtcTel = "";
            //分销方式（路演分销，网上申购）
            request.DstrMtdCd = response.FxGroup[0].DstrMtdCd;
            // Operator identity and phone number come from the logged-in user, not from the loaded
            // response.
            request.EmpeCtcPsnIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
            request.EmpeCtcPsnNm = Environments.Instance.CurUser.EntpOprNm;
            request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            request.EMPENM = Environments.Instance.CurUser.EntpOprNm;
            //金融市场主体Id
            request.FnMkTnOpntID = "";
            //金融市场主体Nm
            request.FnMkTnOpntNm = "";
            //金融市场品种
            request.FnMkTnVrtyCd = response.FnMkTnVrtyCd;
            //交易员主体Id
            request.TrdrID = response.TrdrId;
            //交易员主体Nm
            request.TrdrNm = response.TrdrId;
            //分表主键
            request.CstEntrstOrdrRcrdID = CstEntrstOrdrRcrdId;
            //新增回执单号码  2013-12-26
            request.OvrlsttnTrckNo = response.OvrlsttnTrckNo;
            //分销
            request.FXGROUP = new List<FX>();
            // The single FX entry copies its record id, fee-return method, distribution method and
            // settlement code from the first FxGroup item; the remaining fields are sent as empty
            // strings.
            FX f = new FX();
            f.BlngInsNo = "";
            f.TELTEVANInsChnFullNm = "";
            f.TELTEVANInsChnShrtNm = "";
            f.CostRetPct = "";
            f.CstEntrstDstrDlRcrdId = response.FxGroup[0].CstEntrstDstrDlRcrdId;
            f.DstrEpsRetMtdCd = response.FxGroup[0].DstrEpsRetMtdCd;
            f.DstrMtdCd = response.FxGroup[0].DstrMtdCd;
            f.OrgInstRgonCd = "";
            f.RcrdValSN = "";
            f.TsInstCd = response.FxGroup[0].TsInstCd;
            request.FXGROUP.Add(f);
            //分销有无变化
            request.IssuHpnInd = "";
            // 手机号
            request.MoveTelNo = Environments.Instance.CurUser.MoveTelNo;
            //附言
            request.PstcrptRmrk = PstcrptRmrk;
            //投标基础服务提交
            request.RcrdMgTpCd = "02";
            //计数单位码
            request.TxnNumUnCd = TxnNumUnCd;
            #endregion
            // On success the window closes after the message; on failure the exception is reported
            // and the window stays open, so the user can retry.
            try
            {
                trenderService.SubmitOrSaveOrder(request);
                ConfirmMessageBox.Show("提交委托成功");
                Window.Close();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "提交委托失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// Hides this window while the edit window is shown modally, then closes it once the dialog
        /// returns, whatever the dialog result.
        /// </summary>
        private void OnModifyAction()
        {
            var window = new FirstTenderWindow()
            {
                DataContext = new FirstTenderViewModel(BondBidInvIssuInfId, CstEntrstOrdrRcrdId, AdlFldHpnInd, From.Detail)
            };
            Window.Hide();
            window.ShowDialog();
            Window.Close();
        }
        private void OnReCallAction()
        {
            // Nothing is sent unless the user confirms with OK.
            var dialog = ConfirmMessageBox.ShowConfirm("是否撤销");
            if (dialog == System.Windows.MessageBoxResult.OK)
            {
                try
                {
                    // Sends the recall for this bond and record with status "05", flag "0", and
                    // the receipt number and additional flag loaded earlier.
                    myBondEntrustBllService.ReCallBondEnturst(BondBidInvIssuInfId, CstEntrstOrdrRcrdId, "05",
                        "0", OvrlsttnTrckNo, AdlFldHpnInd);
                    ReCallEnabled = false;//文档说撤销只有报价中和截标可撤销
                    ConfirmMessageBox.Show("撤销委托成功");
                    Window.Close();
                }
                catch (Exception ex)
                {
                    // On failure the button stays enabled and the window stays open.
                    ExManager.ProcessException(ex, "撤销委托失败", new ExceptonMessageWindow());
                }

            }
        }
    }
}
