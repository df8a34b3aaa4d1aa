/*
 * Backs a confirmation dialog for manual delivery of forward and swap foreign-exchange deals. A
 * constructor stores the deal ID, an operate flag, a delivery type and the prepared request
 * objects. When the view loads, LoadModel2View fetches the deal detail by ID and copies it into
 * bindable properties, and ViewLoaded may then overwrite the delivery amounts with the amount
 * carried in the request. The operate flag decides which detail fields are shown, whether labels
 * read near end or far end, and which delivery service SubmitCmd calls; a successful call shows a
 * message and closes the dialog with a true result.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Communication.VO.P8.A0551E214;
using Allemex.Communication.VO.P8.A0551E314;
using Allemex.Communication.VO.P8.A0551E445;
using Allemex.Core;
using Allemex.Core.Extension;
using Velritor.Plugin.Foreign.Bll.Service;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Ex;
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Globalization;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ForwardSwapDeliveyConfirmViewModel : BaseViewModel
    {
        #region 请求
        /// <summary>
        /// Set only by the constructors: the first stores the E214 and E445 requests, the second
        /// stores the E314 request, so the others stay null and OnSubmitCmd tests each one before
        /// use.
        /// </summary>
        private RequestA0551E214 requestE214;
        private RequestA0551E445 requestE445;
        private RequestA0551E314 requestE314;
        #endregion
        #region 属性

        public System.IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
        public IForeignExChangeBllService service = new ForeignExChangeBllService();
        private IForwardSwapDeliveryBllService deliveryService = new ForwardSwapDeliveryService();
        /// <summary>
        /// Deal ID passed to the E512 detail query in LoadModel2View.
        /// </summary>
        private string FxTnARID;
        private string operateFlag = "01";//远期交割：01+02，掉期交割：04+05
        private string deliveryType = "01";//交割方式，区分询价和敲定交易的交割
        /// <summary>
        /// Detail record read by both LoadModel2View and ViewLoaded; it starts as a fresh instance
        /// so ViewLoaded can still read it when the query fails or returns no rows.
        /// </summary>
        private TransactionDetail obj = new TransactionDetail();

        private string frCltFxTnPDTpCd = "01";//产品类型

        /// <summary>
        /// 产品类型
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            set { Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value); }
        }
        private string fnMkTnTpCd = "00001001";//交易类型
        /// <summary>
        /// 交易类型
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value); }
        }

        private string fnMktBsnTpCd;
        /// <summary>
        /// 交易品种
        /// </summary>
        public string FnMktBsnTpCd
        {
            get
            {
                return fnMktBsnTpCd;
            }
            set
            {
                Set(() => FnMktBsnTpCd, ref fnMktBsnTpCd, value);
                // FnMktBsnTpCdDesc is computed from this code and has no setter of its own, so its
                // change is raised here to refresh the bound description.
                this.RaisePropertyChanged("FnMktBsnTpCdDesc");
            }
        }
        /// <summary>
        /// 业务类型描述
        /// </summary>
        public string FnMktBsnTpCdDesc
        {
            get
            {
                // Looks the code up under a fixed parameter source ID; the description is
                // recomputed on every read.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
            }
        }


        private string fnMkTnDrcCd;
        /// <summary>
        /// 交易方向
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return fnMkTnDrcCd;
            }
            set
            {
                Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value);
                // Same pattern as FnMktBsnTpCd: the direction description is derived from this
                // value, so it is notified here.
                this.RaisePropertyChanged("FnMkTnDrcCdDesc");
            }
        }
        /// <summary>
        /// 交易方向描述
        /// </summary>
        public string FnMkTnDrcCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
            }
        }

        private string rMBAmt;
        /// <summary>
        /// 人民币金额
        /// </summary>
        public string RMBAmt
        {
            get
            {
                // The field keeps the raw string and only the getter formats it to two decimals,
                // so code that reads this property and assigns it elsewhere passes on the
                // formatted text.
                return rMBAmt.FormatMoney(2, "");
            }
            set
            {
                Set(() => RMBAmt, ref rMBAmt, value);
            }
        }
        private string foreignAmt;
        /// <summary>
        /// 外币金额
        /// </summary>
        public string ForeignAmt
        {
            get
            {
                return foreignAmt.FormatMoney(2, "");
            }
            set
            {
                Set(() => ForeignAmt, ref foreignAmt, value);
            }
        }

        private string frCltFxTnCcy1DstlAmt;
        /// <summary>
        /// 交割金额1
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            get
            {
                // Both delivery amounts are formatted on read like RMBAmt; ViewLoaded and
                // LoadModel2View copy these formatted values into RMBAmt and ForeignAmt.
                return frCltFxTnCcy1DstlAmt.FormatMoney(2, "");
            }
            set
            {
                Set(() => FrCltFxTnCcy1DstlAmt, ref frCltFxTnCcy1DstlAmt, value);
            }
        }
        private string frCltFxTnCcy2DstlAmt;
        /// <summary>
        /// 交割金额2
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            get
            {
                return frCltFxTnCcy2DstlAmt.FormatMoney(2, "");
            }
            set
            {
                Set(() => FrCltFxTnCcy2DstlAmt, ref frCltFxTnCcy2DstlAmt, value);
            }
        }

        public string ltstMDlPrc;
        /// <summary>
        /// 原到期成交价格
        /// </summary>
        public string LtstMDlPrc
        {
            get
            {
                return ltstMDlPrc;
            }
            set
            {
                Set(() => LtstMDlPrc, ref ltstMDlPrc, value);
            }
        }
        public string frCltFxTnCstPrc;
        /// <summary>
        /// 交割实际成交汇率
        /// </summary>
        public string FrCltFxTnCstPrc
        {
            get
            {
                return frCltFxTnCstPrc;
            }
            set
            {
                Set(() => FrCltFxTnCstPrc, ref frCltFxTnCstPrc, value);
            }
        }

        private string txnDt;
        /// <summary>
        /// 原成交日期
        /// </summary>
        public string TxnDt
        {
            get
            {
                // Stored as received from the detail query and shown in yyyy/MM/dd form through
                // the getter.
                return txnDt.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                Set(() => TxnDt, ref txnDt, value);
            }
        }

        private string ccyPairEngShtNm;
        /// <summary>
        /// 货币对简称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get
            {
                return ccyPairEngShtNm;
            }
            set
            {
                Set(() => CcyPairEngShtNm, ref ccyPairEngShtNm, value);
            }
        }

        private string rMBAccount;
        /// <summary>
        /// 人民币账号
        /// </summary>
        public string RMBAccount
        {
            get
            {
                return rMBAccount;
            }
            set
            {
                Set(() => RMBAccount, ref rMBAccount, value);
            }
        }
        private string foreignAccount;
        /// <summary>
        /// 外币账号
        /// </summary>
        public string ForeignAccount
        {
            get
            {
                return foreignAccount;
            }
            set
            {
                Set(() => ForeignAccount, ref foreignAccount, value);
            }
        }
        private string frCltFxTnDslCcy1AccNo;
        /// <summary>
        /// 币种1帐号
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo
        {
            get
            {
                return frCltFxTnDslCcy1AccNo;
            }
            set
            {
                Set(() => FrCltFxTnDslCcy1AccNo, ref frCltFxTnDslCcy1AccNo, value);
            }
        }
        private string frCltFxTnDslCcy2AccNo;
        /// <summary>
        /// 币种2帐号
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo
        {
            get
            {
                return frCltFxTnDslCcy2AccNo;
            }
            set
            {
                Set(() => FrCltFxTnDslCcy2AccNo, ref frCltFxTnDslCcy2AccNo, value);
            }
        }

        /// <summary>
        /// The four account labels and the price label default to near-end wording; the swap
        /// constructor replaces all five with far-end wording when the flag is "05".
        /// </summary>
        private string account1Tip = "币种1近端账号：";
        public string Account1Tip
        {
            get
            {
                return account1Tip;
            }
            set
            {
                Set(() => Account1Tip, ref account1Tip, value);
            }
        }

        private string account2Tip = "币种2近端账号：";
        public string Account2Tip
        {
            get
            {
                return account2Tip;
            }
            set
            {
                Set(() => Account2Tip, ref account2Tip, value);
            }
        }

        private string accountBal1Tip = "币种1近端金额：";
        public string AccountBal1Tip
        {
            get
            {
                return accountBal1Tip;
            }
            set
            {
                Set(() => AccountBal1Tip, ref accountBal1Tip, value);
            }
        }
        private string accountBal2Tip = "币种2近端金额：";
        public string AccountBal2Tip
        {
            get
            {
                return accountBal2Tip;
            }
            set
            {
                Set(() => AccountBal2Tip, ref accountBal2Tip, value);
            }
        }
        private string lastTransactionPriceLabel = "原近端成交价格：";
        public string LastTransactionPriceLabel
        {
            get
            {
                return lastTransactionPriceLabel;
            }
            set
            {
                Set(() => LastTransactionPriceLabel, ref lastTransactionPriceLabel, value);
            }
        }
        /// <summary>
        /// Overwritten with Title in ViewLoaded, so the constructor's title choice is what appears.
        /// </summary>
        private string titleContent = "询价确认";
        public string TitleContent
        {
            get
            {
                return titleContent;
            }
            set
            {
                Set(() => TitleContent, ref titleContent, value);
            }
        }
        #endregion
        #region 命令
        private ICommand submitcmd;
        public ICommand SubmitCmd
        {
            get
            {
                // Created on first read and reused afterwards, so bindings always receive the same
                // command instance.
                submitcmd = submitcmd ?? new RelayCommand(OnSubmitCmd);
                return submitcmd;
            }
        }
        #endregion
        public ForwardSwapDeliveyConfirmViewModel()
        {
        }
        /// <summary>
        /// Forward-delivery constructor: stores the E214 posting request and the E445 request,
        /// which is sent only when the flag is "02". The title reads delivery confirmation only for
        /// "02"; any other flag gets the inquiry title.
        /// </summary>
        public ForwardSwapDeliveyConfirmViewModel(string fxTnARID, string operateflag, RequestA0551E214 request, RequestA0551E445 requeste445, string deliverytype = "01")
        {
            FlowType = FlowType.ForwardDelivery;
            SubFlowType = "InquiryPrice";
            this.FxTnARID = fxTnARID;
            this.operateFlag = operateflag;
            if (operateFlag == "02")
            {
                this.Title = "交割确认";
            }
            else
            {
                this.Title = "询价确认";
            }
            this.requestE214 = request;
            this.requestE445 = requeste445;
            this.deliveryType = deliverytype;
        }
        /// <summary>
        /// Swap-delivery constructor taking the E314 request; here flags "01", "04" and "05" get
        /// the delivery-confirmation title and any other flag gets the inquiry title.
        /// </summary>
        public ForwardSwapDeliveyConfirmViewModel(string fxTnARID, string operateflag, RequestA0551E314 request, string deliverytype = "01")
        {
            FlowType = FlowType.ForwardDelivery;
            SubFlowType = "InquiryPrice";
            this.FxTnARID = fxTnARID;
            this.operateFlag = operateflag;
            this.deliveryType = deliverytype;
            if (operateFlag == "01" || operateFlag == "04" || operateFlag == "05")
            {
                this.Title = "交割确认";
            }
            else
            {
                this.Title = "询价确认";
            }
            if (operateflag == "05")
            {
                Account1Tip = "币种1远端账号：";
                Account2Tip = "币种2远端账号：";
                AccountBal1Tip = "币种1远端金额：";
                AccountBal2Tip = "币种2远端金额：";
                LastTransactionPriceLabel = "原远端成交价格：";
            }
            this.requestE314 = request;
        }
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            TitleContent = Title;
            // Runs before the override below, so amounts from the deal detail are set first and
            // then replaced when the override applies.
            LoadModel2View();
            // The override needs delivery type "02" and a pair name filled in by LoadModel2View;
            // if the detail query failed or found nothing, the detail amounts stay in place.
            if (deliveryType == "02" && obj.CcyPairEngShtNm != null)//与客户进行敲定交易的交割，交割金额取询价接口中的值
            {
                if (operateFlag == "01" || operateFlag == "02")
                {
                    // Whichever side of the pair begins with the request's default currency
                    // description receives the request amount and the other side is cleared; if
                    // the pair name does not start with that description, the amount goes to side
                    // 2 instead.
                    string cccd = PairCache.Instance.GetCcycdInfoCcyEnDesc(requestE214.DfltCcyCd);
                    //得到货币对的第一个货币币种
                    if (obj.CcyPairEngShtNm.StartsWith(cccd))
                    {
                        this.FrCltFxTnCcy1DstlAmt = requestE214.FxBySlDrwAmt;
                        this.FrCltFxTnCcy2DstlAmt = "";
                    }
                    else
                    {
                        this.FrCltFxTnCcy1DstlAmt = "";
                        this.FrCltFxTnCcy2DstlAmt = requestE214.FxBySlDrwAmt;
                    }
                }
                else if (operateFlag == "04" || operateFlag == "05")
                {
                    // Swap flags use the same rule with the E314 request's default currency and
                    // amount.
                    string cccd = PairCache.Instance.GetCcycdInfoCcyEnDesc(requestE314.DfltCcyCd);
                    //得到货币对的第一个货币币种
                    if (obj.CcyPairEngShtNm.StartsWith(cccd))
                    {
                        this.FrCltFxTnCcy1DstlAmt = requestE314.FxBySlDrwAmt;
                        this.FrCltFxTnCcy2DstlAmt = "";
                    }
                    else
                    {
                        this.FrCltFxTnCcy1DstlAmt = "";
                        this.FrCltFxTnCcy2DstlAmt = requestE314.FxBySlDrwAmt;
                    }
                }

                // Repeats the RMB/foreign mapping from LoadModel2View so the RMB and foreign
                // amounts follow the replaced delivery amounts; if neither currency code matches,
                // they keep their earlier values.
                if (FnMkTnTpCd == "00001000")
                {
                    if (obj.CmdtyCcyCd == "156" || obj.CmdtyCcyCd == "A04")
                    {
                        RMBAmt = FrCltFxTnCcy1DstlAmt;
                        ForeignAmt = FrCltFxTnCcy2DstlAmt;
                    }
                    else if (obj.ValCcyCd == "156" || obj.ValCcyCd == "A04")
                    {
                        RMBAmt = FrCltFxTnCcy2DstlAmt;
                        ForeignAmt = FrCltFxTnCcy1DstlAmt;
                    }
                }
            }
        }

        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
        }

        //左边的数据
        public void LoadModel2View()
        {
            // The request carries only the deal ID.
            RequestA0551E512 request = new RequestA0551E512();
            request.FxTnARID = this.FxTnARID;
            ResponseA0551E512 response = new ResponseA0551E512();
            try
            {
                response = service.GetInquirySheetDetail(request);
            }
            catch (Exception ex)
            {
                // After the error window the method returns, leaving every property and obj
                // unchanged.
                ExManager.ProcessException(ex, "查找外汇交易明细A0551E512失败", new ExceptonMessageWindow());
                return;
            }

            //按交易流水号查询
            if (response != null && response.TransactionDetailGroup != null && response.TransactionDetailGroup.Count > 0)
            {
                // Only the first returned record is used.
                obj = response.TransactionDetailGroup.First();//一个交易流水号只查到一条数据
                CcyPairEngShtNm = obj.CcyPairEngShtNm;
                FnMktBsnTpCd = obj.FnMktBsnTpCd;//交易品种
                FnMkTnTpCd = obj.FnMkTnTpCd;//交易类型
                // Flag "04" (swap near end) reads the plain currency accounts, amounts and
                // near-end price; every other flag reads the delivery accounts, delivery amounts
                // and delivery price.
                FrCltFxTnDslCcy1AccNo = operateFlag == "04" ? obj.FrCltFxTnCcy1AccNo : obj.FrCltFxTnDslCcy1AccNo;//币种1帐号
                FrCltFxTnDslCcy2AccNo = operateFlag == "04" ? obj.FrCltFxTnCcy2AccNo : obj.FrCltFxTnDslCcy2AccNo; //币种2帐号
                FrCltFxTnCcy1DstlAmt = operateFlag == "04" ? obj.FrCltFxTnCcy1Amt : obj.FrCltFxTnCcy1DstlAmt; //交割外汇金额1
                FrCltFxTnCcy2DstlAmt = operateFlag == "04" ? obj.FrCltFxTnCcy2Amt : obj.FrCltFxTnCcy2DstlAmt; //交割外汇金额2
                TxnDt = obj.TxnDt;//交易日期
                FnMkTnDrcCd = obj.FnMkTnDrcCd;//交易方向
                LtstMDlPrc = obj.LtstMDlPrc;//原到期成交价格
                FrCltFxTnCstPrc = operateFlag == "04" ? obj.FrCltFxTnCstNrEndPrc : obj.FrCltFxTnCstDstlPrc; //交割时实际成交汇率
                string cmdtyCcd = obj.CmdtyCcyCd; //货币1币种
                string valCcyCd = obj.ValCcyCd;//货币2币种
                FrCltFxTnPDTpCd = obj.FrCltFxTnPDTpCd; //产品类型
                // For transaction type "00001000" the two currency sides are mapped to the RMB and
                // foreign fields. Example: CmdtyCcyCd "156" puts account 1 and amount 1 into the
                // RMB fields and side 2 into the foreign fields; ValCcyCd "A04" does the reverse.
                // If neither code matches, or the type differs, the RMB and foreign fields are not
                // set.
                if (FnMkTnTpCd == "00001000")
                {
                    if (cmdtyCcd == "156" || cmdtyCcd == "A04")  //币种1是人民币
                    {
                        RMBAccount = FrCltFxTnDslCcy1AccNo; //币种1账号
                        ForeignAccount = FrCltFxTnDslCcy2AccNo; //币种2账号
                        RMBAmt = FrCltFxTnCcy1DstlAmt; //交割外汇金额1
                        ForeignAmt = FrCltFxTnCcy2DstlAmt; //交割外汇金额2
                    }
                    else if (valCcyCd == "156" || valCcyCd == "A04")  //币种2是人民币
                    {
                        RMBAccount = FrCltFxTnDslCcy2AccNo; //币种2账号
                        ForeignAccount = FrCltFxTnDslCcy1AccNo; //币种1账号
                        RMBAmt = FrCltFxTnCcy2DstlAmt; //交割外汇金额2
                        ForeignAmt = FrCltFxTnCcy1DstlAmt; //交割外汇金额1
                    }
                }
            }
        }

        private void OnSubmitCmd()
        {
            // Flags "01" and "02" take the forward path and "04" and "05" the swap path; any other
            // flag makes the command do nothing.
            if (operateFlag == "01" || operateFlag == "02")
            {
                //生成交割确认单 非实时交割服务报文
                if (operateFlag == "02" && requestE445 != null)
                {
                    try
                    {
                        deliveryService.ForwardConfirmDeliveryDt(requestE445);
                    }
                    catch (Exception e)
                    {
                        ExManager.ProcessException(e, "外汇确认交割日服务报错A0551E445。", new ExceptonMessageWindow());
                        return;
                    }
                }
                //远期手工交割 账务类
                if (requestE214 != null)
                {
                    try
                    {
                        var res = deliveryService.ForwardDelivery(requestE214);
                        // Only a non-null result counts as success; a null result shows no message
                        // and leaves the dialog open.
                        if (res != null)
                        {
                            // The message text follows the flag: "01" reports a forward maturity
                            // delivery, "02" a forward optional-date delivery.
                            ConfirmMessageBox.Show(operateFlag == "01" ? "远期到期手工交割成功" : "远期择期手工交割成功");
                            // Setting DialogResult to true closes the dialog and gives the caller
                            // a true result.
                            Window.DialogResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "外汇远期账务交割服务报错A0551E214。", new ExceptonMessageWindow());
                        // On failure the dialog stays open, so the user can retry the submission.
                        return;
                    }
                }
            }
            else if (operateFlag == "04" || operateFlag == "05")
            {

                // Swap path: "04" reports near-end delivery success and "05" far-end delivery
                // success; the null-result and error handling match the forward path.
                if (requestE314 != null)
                {
                    try
                    {
                        var res = deliveryService.SwapDelivery(requestE314);
                        if (res != null)
                        {
                            ConfirmMessageBox.Show(operateFlag == "04" ? "掉期近端手工交割成功" : "掉期远端手工交割成功");
                            Window.DialogResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExManager.ProcessException(ex, "外汇掉期账务交割服务报错A0551E314。", new ExceptonMessageWindow());
                        return;
                    }

                }
            }
        }
    }
}
