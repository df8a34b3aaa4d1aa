/*
 * Backs the confirmation dialog for a swap trade request that is already built. ViewLoaded copies
 * fields of Request into bindable display properties, turns deadline codes into names, and starts
 * an asynchronous authorizer lookup. That lookup stores the returned role code in oprRlID and, for
 * role 1003, fills the authorizer choices. On confirm, the phone rule runs, the chosen authorizer
 * and phone number are written back into Request, and the request is submitted on a worker thread.
 * A returned serial number leads GetContent to pick a message or open the price confirmation
 * dialog, and the window then closes with DialogResult true. Until the lookup finishes, oprRlID is
 * empty, so GetContent falls through to its UnitType branch.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 掉期交易单据信息-确定
    /// </summary>
    /// <remarks>2017-01-11，创建文件</remarks>
    public class SwapTradingDocumentConfirmWindowViewModel : SwapTradingBaseViewModel
    {
        /// <summary>
        /// 提交期权制单验证规则：SubmitRule
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        protected readonly string SubmitRule = "SubmitRule";

        /// <summary>
        /// 判断是否能点击确认按钮
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private bool canExecute = true;

        /// <summary>
        /// 操作岗位
        /// </summary>
        /// <remarks>2017-1-23，创建</remarks>
        private string oprRlID = string.Empty;

        /// <summary>
        /// 计价方式
        /// </summary>
        private string unitType = "01";

        /// <summary>
        /// 成交合约编号
        /// </summary>
        /// <remarks>2017/1/25修改新增成交合约编号字段</remarks>
        private string fxTnARID;

        /// <summary>
        /// 币种对
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string ccyPairEngShtNm;

        /// <summary>
        /// 买卖方向
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string fnMkTnDrcCd;

        /// <summary>
        /// 开卖方向
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string frCltFxTnCcy1AccNo;

        /// <summary>
        /// 开买方向
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string frCltFxTnCcy2AccNo;

        /// <summary>
        /// 平卖方向
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string frCltFxTnDslCcy1AccNo;

        /// <summary>
        /// 平买方向
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string frCltFxTnDslCcy2AccNo;

        /// <summary>
        /// 交易计算币种金额(开卖)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private decimal? frCltFxTnCcy1Amt;

        /// <summary>
        /// 交易计价币种金额(开买)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private decimal? frCltFxTnCcy2Amt;

        /// <summary>
        /// 交易执行日期(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private DateTime? nrEndDlvDt;

        /// <summary>
        /// 交易执行日期(平仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private DateTime? dstlDlvDt;

        /// <summary>
        /// 交易到期时间(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string nrEndTxnDdlnText;

        /// <summary>
        /// 交易到期时间(平仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private string dstlTxnDdlnText;

        /// <summary>
        /// 锁定价(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private decimal? myProperty1;

        /// <summary>
        /// 掉期价格
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private decimal? frCltFxTnCstSwpPtNum;

        /// <summary>
        /// 联系人
        /// </summary>
        /// <remarks>2017-01-20，创建文件</remarks>
        private string userName = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;

        /// <summary>
        /// 联系电话
        /// </summary>
        /// <remarks>2017-01-20，创建文件</remarks>
        private string phoneNumber = string.Empty;

        /// <summary>
        /// 取消命令
        /// </summary>
        private ICommand cancelCommand;

        /// <summary>
        /// 提交命令
        /// </summary>
        private ICommand confirmCommand;

        #region 属性
        /// <summary>
        /// 客户端掉期交易请求
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public RequestA0551EA10 Request { get; set; }

        /// <summary>
        /// 交易方式
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 计价方式
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string UnitType
        {
            // ViewLoaded overwrites this from Request.FXPrcDetrModCd, so the "01" field default
            // only holds before load; GetContent branches on the loaded value.
            get { return unitType; }
            set { Set(() => UnitType, ref unitType, value); }
        }

        /// <summary>
        /// 币种对
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set { Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value); }
        }

        /// <summary>
        /// 买卖方向（交易方）
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
        }

        /// <summary>
        /// 卖方UID
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FrCltFxTnCcy1AccNo
        {
            // These account properties are display copies of Request; submit sends Request itself,
            // so editing them here does not change what the service receives.
            get { return frCltFxTnCcy1AccNo; }
            set { Set(() => FrCltFxTnCcy1AccNo, ref frCltFxTnCcy1AccNo, value); }
        }

        /// <summary>
        /// 买方UID
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FrCltFxTnCcy2AccNo
        {
            get { return frCltFxTnCcy2AccNo; }
            set { Set(() => FrCltFxTnCcy2AccNo, ref frCltFxTnCcy2AccNo, value); }
        }

        /// <summary>
        /// 平仓卖方UID
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FrCltFxTnDslCcy1AccNo
        {
            get { return frCltFxTnDslCcy1AccNo; }
            set { Set(() => FrCltFxTnDslCcy1AccNo, ref frCltFxTnDslCcy1AccNo, value); }
        }

        /// <summary>
        /// 平仓买方UID
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string FrCltFxTnDslCcy2AccNo
        {
            get { return frCltFxTnDslCcy2AccNo; }
            set { Set(() => FrCltFxTnDslCcy2AccNo, ref frCltFxTnDslCcy2AccNo, value); }
        }

        /// <summary>
        /// 交易计算币种金额(开卖)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public decimal? FrCltFxTnCcy1Amt
        {
            // Parsed from Request.FxBySlDrwAmt; GetAuthorzerData uses it as the lookup amount
            // whenever that raw string is not blank.
            get { return frCltFxTnCcy1Amt; }
            set { Set(() => FrCltFxTnCcy1Amt, ref frCltFxTnCcy1Amt, value); }
        }

        /// <summary>
        /// 交易计算币种金额(开买)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public decimal? FrCltFxTnCcy2Amt
        {
            // Parsed from Request.FxBySlDepAmt; the authorizer lookup uses it only when the
            // drawing amount string is blank.
            get { return frCltFxTnCcy2Amt; }
            set { Set(() => FrCltFxTnCcy2Amt, ref frCltFxTnCcy2Amt, value); }
        }

        /// <summary>
        /// 交易执行日期(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public DateTime? NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set(() => NrEndDlvDt, ref nrEndDlvDt, value); }
        }

        /// <summary>
        /// 交易执行日期(平仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public DateTime? DstlDlvDt
        {
            get { return dstlDlvDt; }
            set { Set(() => DstlDlvDt, ref dstlDlvDt, value); }
        }

        /// <summary>
        /// 交易到期时间(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string NrEndTxnDdlnText
        {
            // Holds the display name of the deadline, not its code; it is null when no Param in
            // TxnDdlnDataSource matches the code.
            get { return nrEndTxnDdlnText; }
            set { Set(() => NrEndTxnDdlnText, ref nrEndTxnDdlnText, value); }
        }

        /// <summary>
        /// 交易到期时间(平仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public string DstlTxnDdlnText
        {
            get { return dstlTxnDdlnText; }
            set { Set(() => DstlTxnDdlnText, ref dstlTxnDdlnText, value); }
        }

        /// <summary>
        /// 锁定价(开仓)
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public decimal? MyProperty1
        {
            // Filled from Request.FrCltFxTnCstNrEndPrc when the view loads.
            get { return myProperty1; }
            set { Set(() => MyProperty1, ref myProperty1, value); }
        }

        /// <summary>
        /// 掉期价格
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public decimal? FrCltFxTnCstSwpPtNum
        {
            get { return frCltFxTnCstSwpPtNum; }
            set { Set(() => FrCltFxTnCstSwpPtNum, ref frCltFxTnCstSwpPtNum, value); }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        /// <remarks>2017-01-20，创建文件</remarks>
        public string UserName
        {
            // Starts as the current user's operator name; on submit only PhoneNumber, not this
            // value, is written into Request.
            get { return userName; }
            set { Set(() => UserName, ref userName, value); }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        /// <remarks>2017-01-20，创建文件</remarks>
        public string PhoneNumber
        {
            // Copied to Request.MblPhNo on confirm; the SubmitRule checks its format only when it
            // is not blank.
            get { return phoneNumber; }
            set { Set(() => PhoneNumber, ref phoneNumber, value); }
        }

        /// <summary>
        /// 授权人列表
        /// </summary>
        /// <remarks>2016/10/12 创建属性</remarks>
        private ObservableCollection<OprItem> authorizaDataSource;
        /// <summary>
        /// Reset to null at the start of each lookup and filled only from a response with role 1003
        /// and a non-null operator list.
        /// </summary>
        public ObservableCollection<OprItem> AuthorizaDataSource
        {
            get { return authorizaDataSource; }
            set { Set(() => AuthorizaDataSource, ref authorizaDataSource, value); }
        }

        /// <summary>
        /// 授权人
        /// </summary>
        /// <remarks>2016/10/12 创建属性</remarks>
        private OprItem authorizer;
        /// <summary>
        /// When this is non-null at submit, its name and ID become the next-step handler on
        /// Request; when it is null, those Request fields keep whatever they held.
        /// </summary>
        public OprItem Authorizer
        {
            get { return authorizer; }
            set { Set(() => Authorizer, ref authorizer, value); }
        }

        /// <summary>
        /// 授权人是否可用
        /// </summary>
        /// <remarks>2016/10/12 创建属性</remarks>
        private bool authorizaEnabled;
        /// <summary>
        /// Goes false when a lookup starts and true only when the authorizer list was filled.
        /// </summary>
        public bool AuthorizaEnabled
        {
            get { return authorizaEnabled; }
            set { Set(() => AuthorizaEnabled, ref authorizaEnabled, value); }
        }
        #endregion

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            //交易到期时间下拉列表
            TxnDdlnDataSource = new ObservableCollection<Param>(Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCdForward));
            // Request must be assigned before the view loads, because every line from here on
            // reads from it.
            UnitType = Request.FXPrcDetrModCd;
            CcyPairEngShtNm = Request.CcyPairEngShtNm;
            FnMkTnDrcCd = Request.FnMkTnDrcCd;
            FrCltFxTnCcy1AccNo = Request.FrCltFxTnCcy1AccNo;
            FrCltFxTnCcy2AccNo = Request.FrCltFxTnCcy2AccNo;
            FrCltFxTnDslCcy1AccNo = Request.FrCltFxTnDslCcy1AccNo;
            FrCltFxTnDslCcy2AccNo = Request.FrCltFxTnDslCcy2AccNo;
            FrCltFxTnCcy1Amt = Request.FxBySlDrwAmt.ToNullableDecimal();
            FrCltFxTnCcy2Amt = Request.FxBySlDepAmt.ToNullableDecimal();
            // Takes the first Param whose ParVal equals the code; the null-conditional gives null
            // rather than throwing when no entry matches.
            NrEndTxnDdlnText = TxnDdlnDataSource.FirstOrDefault(x => x.ParVal == Request.NrEndTxnDdlnCd)?.ParmNm;
            DstlTxnDdlnText = TxnDdlnDataSource.FirstOrDefault(x => x.ParVal == Request.DstlTxnDdlnCd)?.ParmNm;
            NrEndDlvDt = Request.NrEndDlvDt.ParseDateNullValue("");
            DstlDlvDt = Request.DstlDlvDt.ParseDateNullValue("");
            // The opening locked price goes into MyProperty1.
            MyProperty1 = Request.FrCltFxTnCstNrEndPrc.ToNullableDecimal();
            FrCltFxTnCstSwpPtNum = Request.FrCltFxTnCstSwpPtNum.ToNullableDecimal();
            // 获取授权人信息
            GetAuthorzerData();
        }

        #region 命令
        /// <summary>
        /// 取消
        /// </summary>
        /// <remarks>2016/9/22 创建命令</remarks>
        public ICommand CancelCommand
        {
            get
            {
                // Created lazily on first read; later reads return the same RelayCommand instance.
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        /// <summary>
        /// 提交命令
        /// </summary>
        /// <remarks>2016/10/12 创建命令</remarks>
        public ICommand ConfirmCommand
        {
            get
            {
                // The predicate reads canExecute, which OnConfirmAction clears for the length of a
                // submission to block a second submit.
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction, () => { return canExecute; }));
            }
        }

        #region private
        /// <summary>
        /// 取消
        /// </summary>
        /// <remarks>2017-01-11，创建文件</remarks>
        private void OnCancelAction()
        {
            // Closes without setting DialogResult, unlike the success path, which sets it to true.
            this.Window.Close();
        }

        /// <summary>
        /// 确认提交
        /// </summary>
        /// <remarks>2017-01-17，创建文件</remarks>
        private async void OnConfirmAction()
        {
            //验证
            if (!this.Validate(SubmitRule))
            {
                // A failed rule returns before canExecute is touched, so the command stays
                // enabled.
                return;
            }
            try
            {
                // Cleared before the first await; the finally block resets it on every path,
                // including exceptions.
                canExecute = false;
                // With no authorizer chosen, the next-step name and ID already on Request are sent
                // unchanged.
                if (this.Authorizer != null)
                {
                    Request.NxtStepPcsgStffNm = this.Authorizer.EntpOprNm;
                    Request.WrkOrdrNextPcsgPsnID = this.Authorizer.EntpOprID;
                }
                this.Request.MblPhNo = this.PhoneNumber;
                //执行后台服务，提交数据
                ResponseA0551EA10 response = null;
                // The service call runs on a pool thread. Its exceptions are caught inside the
                // lambda and shown on the UI thread, so response stays null and the success branch
                // below is skipped, leaving the window open.
                await Task.Run(() =>
                {
                    try
                    {
                        response = this.foreignExChangeBllService.ForeignExChangeSubmitTrade(this.Request);

                    }
                    catch (Exception ex)
                    {
                        // MVVM Light's DispatcherHelper runs the error display on the UI thread,
                        // since this catch runs on a pool thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ex.ProcessException("掉期制单失败", new ExceptonMessageWindow());
                        });
                    }
                });
                // A response counts as success only when it carries a non-empty FxTnARID; any
                // other response leaves the window open with no message from this method.
                if (response != null && !string.IsNullOrEmpty(response.FxTnARID))
                {
                    fxTnARID = response.FxTnARID;
                    var dic = new Dictionary<string, string>();
                    // The dictionary keys are labels for the attached details: the serial number
                    // is always added, and the contract number only when the response has one.
                    dic.Add("流水编号：", response.FxTnARID);
                    var rltvARID = string.Empty;
                    if (!string.IsNullOrEmpty(response.RltvARID))
                    {
                        dic.Add("合约编号：", response.RltvARID);
                        rltvARID = response.RltvARID;
                    }
                    // GetContent returns an empty string for branches that show their own dialogs,
                    // and then the success box is skipped.
                    var strContent = GetContent(rltvARID, response.FxTnARID, dic);
                    if (!string.IsNullOrWhiteSpace(strContent))
                    {
                        ConfirmMessageBox.ShowAttach("提交成功", strContent, dic, null, System.Windows.MessageBoxButton.OK);
                    }
                    // Setting DialogResult to true reports success to the code that opened the
                    // window.
                    this.Window.DialogResult = true;
                    this.Window.Close();
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions raised on the UI thread, such as those from GetContent or the
                // dialogs it opens; the window stays open.
                ex.ProcessException("掉期制单提交失败", new ExceptonMessageWindow());
            }
            finally
            {
                // Runs after success, validation has already passed, or any exception, so the
                // confirm button becomes usable again.
                canExecute = true;
            }
        }

        /// <summary>
        /// 获得消息框内容
        /// </summary>
        /// <param name="rltvARID">交易编号</param>
        /// <param name="fxTnARID">流水操作页上显示的编号</param>
        /// <returns>消息框内容</returns>
        /// <remarks>2016-2-25 edit</remarks>
        private string GetContent(string rltvARID, string fxTnARID, Dictionary<string, string> dic)
        {

            // str stays empty for UnitType "01" and for any UnitType not listed, so the caller
            // shows no extra success box.
            string str = "";
            //授权岗
            switch (oprRlID)
            {
                // oprRlID comes from the authorizer lookup and is empty until that lookup
                // succeeded, in which case the default branch runs.
                case "1002":
                    str = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成复核，请尽快通知复核员进行复核！";
                    break;
                case "1003":
                    str = "尊敬的客户，制单成功！为保证您的交易能在交割日顺利交割，制单的单据需当天完成授权，请尽快通知授权员进行授权";
                    break;
                default:
                    //询价
                    switch (UnitType)
                    {
                        case "01":
                            if (!string.IsNullOrEmpty(rltvARID))
                            {
                                //直接调整第二个页面,在这个页面选择点击是还是否：是在查询价格，点击否返回这个询价。
                                var scd = new SwapTradingDocumentPriceConfirmWindow();
                                var model = new SwapTradingDocumentPriceConfirmWindowViewModel();
                                model.FnMkTnDrcCd = FnMkTnDrcCd;
                                model.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt;
                                model.FrCltFxTnCcy2Amt = FrCltFxTnCcy2Amt;
                                model.NrEndDlvDt = NrEndDlvDt;
                                model.DstlDlvDt = DstlDlvDt;
                                model.ButtonEnable = true;
                                model.FxTnARID = rltvARID;
                                scd.DataContext = model;
                                var message = scd.ShowDialog();
                                // Any result other than true, including null, shows the cancel
                                // notice with the same serial and contract details.
                                if (message == false || message == null)
                                {
                                    ConfirmMessageBox.ShowAttach("询价取消", "您可以在待询价列表重新发起询价。为保证您的交易能在交割日顺利交割，请在当日完成询价！", dic, null, System.Windows.MessageBoxButton.OK);
                                }
                                // This break leaves only the inner switch; str is still empty on
                                // return.
                                break;
                            }
                            // Reached only when the response carried no contract number.
                            ConfirmMessageBox.Show("合约编号为空，调询价页面失败");
                            break;
                        case "06":
                            str = "您提交的锁价单据已提交银行处理，请与银行交易员联系。";
                            break;
                    }
                    break;
            }
            return str;
        }
        #endregion
        #endregion
        /// <summary>
        /// 查询授权人信息
        /// </summary>
        private async void GetAuthorzerData()
        {
            try
            {
                // Marks the view busy for the whole lookup; the finally block clears it even if
                // building the request throws.
                this.IsBusy = true;
                // Clears earlier results so the authorizer choice starts disabled and empty until
                // a fresh response arrives.
                this.AuthorizaDataSource = null;
                this.AuthorizaEnabled = false;
                // 请求-查询授权人
                RequestA0551R419 requestR419 = new RequestA0551R419();
                requestR419.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                requestR419.CstNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;
                requestR419.VldInd = "0";
                // The drawing amount takes precedence. For example, if FxBySlDrwAmt is "1000" and
                // FxBySlDepAmt is "500", the commodity currency and FrCltFxTnCcy1Amt are sent. If
                // both strings are blank, neither currency nor amount is set. Each .Value relies
                // on ViewLoaded having parsed the matching property from that same string.
                if (!string.IsNullOrWhiteSpace(Request.FxBySlDrwAmt))
                {
                    requestR419.NmlPnpCcyCd = Request.CmdtyCcyCd;
                    requestR419.BOPNmlPnAmt = this.FrCltFxTnCcy1Amt.Value.ToString();
                }
                else if (!string.IsNullOrWhiteSpace(Request.FxBySlDepAmt))
                {
                    requestR419.NmlPnpCcyCd = Request.ValCcyCd;
                    requestR419.BOPNmlPnAmt = this.FrCltFxTnCcy2Amt.Value.ToString();
                }
                requestR419.AprvPsnID = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprId;
                requestR419.AprvPsnNm = Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm;
                // The trade type and workflow fields are sent as fixed codes.
                requestR419.FnMkTnTpCd = "20011005";
                requestR419.WFEXTRPID = "1001";
                ResponseA0551R419 response = null;
                // 交易
                await Task.Run(() =>
                {
                    try
                    {
                        // Same pattern as submit: service errors are shown on the UI thread, and
                        // response stays null.
                        response = this.foreignExChangeBllService.LoadA0551R419(requestR419);
                    }
                    catch (Exception ex)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ex.ProcessException("授权人查询失败", new ExceptonMessageWindow());
                        });
                    }
                });
                // Results are applied only when SndMsgRpInd is "1"; otherwise oprRlID keeps its
                // earlier value, which is empty on the first load.
                if (response != null && response.SndMsgRpInd == "1")
                {
                    // The operator list is exposed only for role 1003; for other role codes, only
                    // the role itself is stored below.
                    if (response.OprList != null && response.OprRlID == "1003")
                    {
                        this.AuthorizaDataSource = new ObservableCollection<OprItem>(response.OprList);
                        this.AuthorizaEnabled = true;
                    }
                    // Stored for GetContent, which picks its success message from this role code.
                    oprRlID = response.OprRlID;
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("授权人查询失败", new ExceptonMessageWindow());
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <remarks>2016/10/9 创建方法</remarks> 
        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();
            // Registers the named rule set that OnConfirmAction checks through
            // Validate(SubmitRule) before submitting.
            this.RuleSet(SubmitRule, () =>
            {
                // 手机号码校验
                this.RuleFor(() => PhoneNumber).When(() =>
                {
                    // The condition holds only for a non-blank number that fails IsHandset, so an
                    // empty phone number does not trigger the message.
                    return !string.IsNullOrWhiteSpace(PhoneNumber) && !VerificationUtils.IsHandset(PhoneNumber);
                }).WithMessge("手机号码格式不正确");
            });
        }
    }
}
