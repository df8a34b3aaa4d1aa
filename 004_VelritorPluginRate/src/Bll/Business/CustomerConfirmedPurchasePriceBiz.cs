/*
 * Loads one pending price quote for the customer to confirm, and sends the customer's decision to
 * confirm or decline it. There are two back-end flows. The enterprise flow reads with R408,
 * confirms with R411 and cancels with R404. The peer-business flow reads with K636, then confirms
 * or cancels with K643, using management type "03" or "06". The constructor reads the peer flag
 * once from the sign-in cache, and ConfirmTransaction and CancelTransAction use it to pick a flow;
 * the caller picks which read method to use. Read methods fill a display model field by field from
 * the first group entry of the response, and their service failures, like those of the confirm and
 * cancel paths, are shown to the user through ExManager instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velritor.Plugin.Rate.Bll.Service;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Enums;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541K636;
using Allemex.Communication.VO.P8.A0541K643;
using Allemex.Communication.VO.P8.A0551R404;
using Allemex.Communication.VO.P8.A0551R408;
using Allemex.Communication.VO.P8.A0551R411;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using System.Windows;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// Holds no per-quote state: each call builds its own request. The peer flag is fixed when the
    /// object is constructed, so later changes in the sign-in cache do not affect routing.
    /// </summary>
    public class CustomerConfirmedPurchasePriceBiz
    {
        /// <summary>
        /// Workflow value sent only on the enterprise cancel request (R404); the other requests
        /// built in this class do not set it.
        /// </summary>
        private const string WFEXTRPID = "1001";

        private RateTradeBiz rateTradeBiz = new RateTradeBiz();

        /// <summary>
        /// Single service instance used for every read, confirm and cancel in this class, created
        /// together with the object.
        /// </summary>
        private ICustomerConfirmedPurchasePriceBllService customerConfirmedPurchasePriceBllService = new CustomerConfirmedPurchasePriceBllService();

        /// <summary>
        /// Peer-business flag taken from the first sign-in group entry. "1" routes confirm and
        /// cancel to the K643 peer requests. Any other value, including the empty default kept when
        /// there is no user or group data, routes them to the enterprise requests.
        /// </summary>
        private string smBsnInd = string.Empty;

        public CustomerConfirmedPurchasePriceBiz()
        {
            //判断是否同业交易
            if (Environments.Instance != null && Environments.Instance.CurUser != null)
            {
                // The group list is fetched again for each check and for the read, and only the
                // first entry's flag is used even when several groups exist.
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                {
                    smBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd; //是否同业客户（0 否,1 是）
                }
            }
        }

        /// <summary>
        /// 获取企业询价信息
        /// </summary>
        public CustomerConfirmedPurchasePriceModel GetEnterpriseCustomerPriInfo(RequestA0551R408 requestA0551R408)
        {
            // Created before the service call so the caller always gets a model back: it is empty
            // when the response is null and partly filled when mapping throws midway.
            var customerConfirmedPurchasePriceModel = new CustomerConfirmedPurchasePriceModel();
            try
            {
                ResponseA0551R408 response = customerConfirmedPurchasePriceBllService.GetCustomerComfirmedPriceInfo(requestA0551R408);
                if (response != null)
                {
                    //询价时限
                    customerConfirmedPurchasePriceModel.CustomerConfirPriceOverTime = response.CstPrcCfmOvdTm;

                    //询价有效时长
                    if (!string.IsNullOrWhiteSpace(response.CstPrcCfmVldPcsgDrtn))
                    {
                        // Thousands separators are removed before converting, so "1,200" becomes
                        // 1200. A blank value leaves the duration at the model's default and only
                        // logs an error.
                        customerConfirmedPurchasePriceModel.CustomerPrcCfmVldPcsgDrtn = DataConvert.Object2Int(response.CstPrcCfmVldPcsgDrtn.Replace(",", ""));
                    }
                    else
                    {
                        LogHelper.Error("有效时长小于等于0");
                    }

                    //委托编号
                    customerConfirmedPurchasePriceModel.EntrustmentNo = response.FnMktInsnID;

                    //交易目的 编码
                    customerConfirmedPurchasePriceModel.TransactionPurpose = response.TxnPpsCd;
                    //交易目的 数据字典
                    if (!string.IsNullOrWhiteSpace(response.TxnPpsCd))
                    {
                        // Display names are looked up only when the code is non-blank; otherwise
                        // the display field keeps its default. The raw code is stored either way.
                        customerConfirmedPurchasePriceModel.TransactionPurposeDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", response.TxnPpsCd);
                    }
                    //交易日期
                    customerConfirmedPurchasePriceModel.TransactionDate = DateTimeExtension.ParseExactValueToStr(response.TxnDt, "yyyyMMdd", "yyyy-MM-dd");
                    //业务目的
                    customerConfirmedPurchasePriceModel.BusinessCategory = response.FnMktBsnCgyCd;
                    //交易品种
                    customerConfirmedPurchasePriceModel.ProductCategory = response.FnMkTnTpCd;
                    if (!string.IsNullOrWhiteSpace(response.FnMkTnTpCd))
                    {
                        customerConfirmedPurchasePriceModel.ProductCategoryDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", response.FnMkTnTpCd);
                    }
                    //计息起点
                    customerConfirmedPurchasePriceModel.ValueDate = DateTimeExtension.ParseExactValueToStr(response.ValDt, "yyyyMMdd", "yyyy-MM-dd");
                    //计息终点
                    customerConfirmedPurchasePriceModel.EndtDate = DateTimeExtension.ParseExactValueToStr(response.CptlTxnExDat, "yyyyMMdd", "yyyy-MM-dd");
                    //币种
                    customerConfirmedPurchasePriceModel.Currency = response.NmlPnpCcyCd;
                    if (!string.IsNullOrWhiteSpace(response.NmlPnpCcyCd))
                    {
                        customerConfirmedPurchasePriceModel.CurrencyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", response.NmlPnpCcyCd);
                    }
                    //本金
                    customerConfirmedPurchasePriceModel.InitialPrincipal = response.BOPNmlPnAmt.FormatMoney(2, "");
                    //触发方式
                    customerConfirmedPurchasePriceModel.CustomerInquityMethod = response.FnMkTnEnqyMtdCd;
                    if (!string.IsNullOrWhiteSpace(response.FnMkTnEnqyMtdCd))
                    {
                        customerConfirmedPurchasePriceModel.CustomerInquityMethodDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156427", response.FnMkTnEnqyMtdCd);
                    }

                    //费率
                    if (response.ToCstReplyGRP != null && response.ToCstReplyGRP.Count > 0)
                    {
                        // Only the first reply group is read; any later groups are ignored.
                        ToCstReplyGRP toCstReplyGRP = response.ToCstReplyGRP.FirstOrDefault();

                        //判断支付利息的利率计息方式是否为定息，然后再确定本方收取/支付
                        string name = Enum.GetName(typeof(RateTypeEnums), DataConvert.Object2Int(toCstReplyGRP.PySdIntRtTpCd)); //支付利息当前计息方式
                        if (name == Convert.ToString(RateTypeEnums.Fixed))
                        {
                            customerConfirmedPurchasePriceModel.LeftTitle = "本方收取";
                            //固定利息利率类型
                            customerConfirmedPurchasePriceModel.RateType = toCstReplyGRP.PySdIntRtTpCd;
                            // Fixed rates arrive as fractions and are shown as percentages: 0.025
                            // becomes about 2.5.
                            customerConfirmedPurchasePriceModel.FixedRate = (DataConvert.Object2Double(toCstReplyGRP.PySdFixIR) * 100.0).ToString();

                            customerConfirmedPurchasePriceModel.RightTitle = "本方支付";
                            //浮动利率利息利率类型
                            customerConfirmedPurchasePriceModel.RateTypeReceiing = toCstReplyGRP.DrwSdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FloatingRateMultipleReceiing = toCstReplyGRP.DrwSdFtIRFctrCeft;
                            customerConfirmedPurchasePriceModel.FloatingRateTypeReceiingDisplay = toCstReplyGRP.DrwSdFtIRNm;
                            // The floating spread is scaled by 10000 into basis points: 0.0015
                            // becomes about 15.
                            customerConfirmedPurchasePriceModel.FloatingRateSpreadReceiing = (DataConvert.Object2Double(toCstReplyGRP.DrwSdAcMns) * 10000.0).ToString();
                        }
                        else if (Enum.GetName(typeof(RateTypeEnums), DataConvert.Object2Int(toCstReplyGRP.DrwSdIntRtTpCd)) == Convert.ToString(RateTypeEnums.Fixed))
                        {
                            // This mirrors the branch above with the sides swapped. The draw side
                            // is fixed, so its rate fills the fixed fields and the pay side fills
                            // the floating fields.
                            customerConfirmedPurchasePriceModel.LeftTitle = "本方支付";
                            //固定利息利率类型
                            customerConfirmedPurchasePriceModel.RateType = toCstReplyGRP.DrwSdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FixedRate = (DataConvert.Object2Double(toCstReplyGRP.DrwSdFixIR) * 100.0).ToString();

                            customerConfirmedPurchasePriceModel.RightTitle = "本方收取";
                            //浮动利率利息利率类型
                            customerConfirmedPurchasePriceModel.RateTypeReceiing = toCstReplyGRP.PySdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FloatingRateMultipleReceiing = toCstReplyGRP.PySdFtIRFctrCeft;
                            customerConfirmedPurchasePriceModel.FloatingRateTypeReceiingDisplay = toCstReplyGRP.PySdFtIRNm;
                            customerConfirmedPurchasePriceModel.FloatingRateSpreadReceiing = (DataConvert.Object2Double(toCstReplyGRP.PySdAcMns) * 10000.0).ToString();
                        }

                        //费用
                        if (toCstReplyGRP.FrCltintRtEpsInsnGRP != null && toCstReplyGRP.FrCltintRtEpsInsnGRP.Count > 0)
                        {
                            // Only the first fee entry is mapped.
                            List<FrCltintRtEpsInsnGRP> frCltintRtEpsInsnGRP = toCstReplyGRP.FrCltintRtEpsInsnGRP;

                            //费用币种
                            customerConfirmedPurchasePriceModel.CostCurrency = frCltintRtEpsInsnGRP[0].CostCcyCd;
                            if (!string.IsNullOrWhiteSpace(frCltintRtEpsInsnGRP[0].CostCcyCd))
                            {
                                customerConfirmedPurchasePriceModel.CostCurrencyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", frCltintRtEpsInsnGRP[0].CostCcyCd);
                            }

                            //费用金额
                            customerConfirmedPurchasePriceModel.Expenses = frCltintRtEpsInsnGRP[0].EpnsAmt;
                            //费用金额显示
                            customerConfirmedPurchasePriceModel.ExpensesDisplay = frCltintRtEpsInsnGRP[0].EpnsAmt.FormatMoney(2, "");

                            //缴付日期
                            customerConfirmedPurchasePriceModel.DeliveryDate = frCltintRtEpsInsnGRP[0].DlayDys;

                            //收付方向 //付方111，收方110
                            customerConfirmedPurchasePriceModel.CostDrcCd = frCltintRtEpsInsnGRP[0].CostDrcCd;
                            // The direction name is looked up even when the direction code is
                            // blank.
                            customerConfirmedPurchasePriceModel.CostDrcDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", frCltintRtEpsInsnGRP[0].CostDrcCd);
                        }
                    }

                    //获取现金流信息
                    if (!string.IsNullOrEmpty(response.FnMktClntEndFileRte))
                    {
                        // This must run after the rate mapping because it passes the floating
                        // index name set there. If neither leg was fixed, that name is still the
                        // model's default.
                        customerConfirmedPurchasePriceModel.CashFlowLst = rateTradeBiz.GetCashFlowInfo(response.FnMktClntEndFileRte, customerConfirmedPurchasePriceModel.FloatingRateTypeReceiingDisplay);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown, and whatever was filled in
                // before it is still returned.
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
            return customerConfirmedPurchasePriceModel;
        }

        /// <summary>
        /// 获取同业询价交易信息
        /// </summary>
        public CustomerConfirmedPurchasePriceModel GetSameTradeCustomerPriInfo(RequestA0541K636 requestA0541K636, ref ResponseA0541K636 response)
        {
            var customerConfirmedPurchasePriceModel = new CustomerConfirmedPurchasePriceModel();
            try
            {
                ResponseA0541K636 gResponse = customerConfirmedPurchasePriceBllService.GetPeerCustomerComfirmedPriceInfo(requestA0541K636);
                // The raw response is handed back through the ref parameter before any checks, so
                // the caller sees null when the service returns null. If the service call throws,
                // the caller's variable keeps its previous value.
                response = gResponse;
                if (gResponse != null)
                {
                    // All quote fields come from the first IntrtEntrstInf entry. Without one, only
                    // the fee block below can fill the model.
                    if (gResponse.IntrtEntrstInf != null && gResponse.IntrtEntrstInf.Count > 0)
                    {
                        IntrtEntrstInf intrtEntrstInf = gResponse.IntrtEntrstInf.FirstOrDefault();
                        //询价时限
                        customerConfirmedPurchasePriceModel.CustomerConfirPriceOverTime = intrtEntrstInf.HqPrcCfmOvdTm;
                        //询价有效时长
                        if (!string.IsNullOrWhiteSpace(intrtEntrstInf.CstPrcCfmVldPcsgDrtn))
                        {
                            // Commas are removed the same way as in the enterprise read; a blank
                            // value is logged together with its raw text.
                            customerConfirmedPurchasePriceModel.CustomerPrcCfmVldPcsgDrtn = DataConvert.Object2Int(intrtEntrstInf.CstPrcCfmVldPcsgDrtn.Replace(",", ""));
                        }
                        else
                        {
                            LogHelper.Error("有效时长小于等于0,为:" + intrtEntrstInf.CstPrcCfmVldPcsgDrtn);
                        }
                        //委托编号
                        customerConfirmedPurchasePriceModel.EntrustmentNo = intrtEntrstInf.BrEntrstAprvFormID;
                        //交易目的
                        customerConfirmedPurchasePriceModel.TransactionPurpose = intrtEntrstInf.TxnPpsCd;
                        // Unlike the enterprise read, the display lookups in this method run
                        // without a blank check on the code.
                        customerConfirmedPurchasePriceModel.TransactionPurposeDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", intrtEntrstInf.TxnPpsCd);
                        //交易日期
                        customerConfirmedPurchasePriceModel.TransactionDate = DateTimeExtension.ParseExactValueToStr(intrtEntrstInf.TxnDt, "yyyyMMdd", "yyyy-MM-dd");
                        //产品种类
                        customerConfirmedPurchasePriceModel.ProductCategory = intrtEntrstInf.FnMktASPDCd;
                        customerConfirmedPurchasePriceModel.ProductCategoryDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106764", intrtEntrstInf.FnMktASPDCd);
                        //计息起点
                        customerConfirmedPurchasePriceModel.ValueDate = DateTimeExtension.ParseExactValueToStr(intrtEntrstInf.ValDt, "yyyyMMdd", "yyyy-MM-dd");
                        //计息终点
                        customerConfirmedPurchasePriceModel.EndtDate = DateTimeExtension.ParseExactValueToStr(intrtEntrstInf.ExpDlvDt, "yyyyMMdd", "yyyy-MM-dd");
                        //币种
                        customerConfirmedPurchasePriceModel.Currency = intrtEntrstInf.PySdIntCcyCd;
                        // Currency names here use the En lookup variant, while the enterprise read
                        // uses the plain one.
                        customerConfirmedPurchasePriceModel.CurrencyDisplay = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", intrtEntrstInf.PySdIntCcyCd);
                        //本金
                        customerConfirmedPurchasePriceModel.InitialPrincipal = intrtEntrstInf.PySdBOPNmlPnAmt.FormatMoney(2, "");
                        //触发方式
                        customerConfirmedPurchasePriceModel.CustomerInquityMethod = intrtEntrstInf.FnMkTnEnqyMtdCd;
                        customerConfirmedPurchasePriceModel.CustomerInquityMethodDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156427", intrtEntrstInf.FnMkTnEnqyMtdCd);

                        // Fixed is recognised by the literal code "01" rather than through the
                        // enum. The titles pair the other way round from the enterprise read: a
                        // fixed pay side gets the pay title on the left, and the floating draw
                        // side gets the receive title.
                        if (intrtEntrstInf.PySdIntRtTpCd == "01")
                        {
                            customerConfirmedPurchasePriceModel.LeftTitle = "本方支付";
                            //固定利息利率类型
                            customerConfirmedPurchasePriceModel.RateType = intrtEntrstInf.PySdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FixedRate = (DataConvert.Object2Double(intrtEntrstInf.PySdFixIR) * 100.0).ToString();

                            customerConfirmedPurchasePriceModel.RightTitle = "本方收取";
                            //浮动利率利息利率类型
                            customerConfirmedPurchasePriceModel.RateTypeReceiing = intrtEntrstInf.DrwSdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FloatingRateMultipleReceiing = intrtEntrstInf.DrwSdFtIRFctrCeft;
                            customerConfirmedPurchasePriceModel.FloatingRateTypeReceiingDisplay = intrtEntrstInf.DrwSdFtIRNm;
                            customerConfirmedPurchasePriceModel.FloatingRateSpreadReceiing = (DataConvert.Object2Double(intrtEntrstInf.DrwSdAcMns) * 10000.0).ToString();
                        }
                        //支付利息是浮息的话，收取为定浮息
                        else if (intrtEntrstInf.DrwSdIntRtTpCd == "01")
                        {
                            customerConfirmedPurchasePriceModel.LeftTitle = "本方收取";
                            //固定利息利率类型
                            customerConfirmedPurchasePriceModel.RateType = intrtEntrstInf.DrwSdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FixedRate = (DataConvert.Object2Double(intrtEntrstInf.DrwSdFixIR) * 100.0).ToString();

                            customerConfirmedPurchasePriceModel.RightTitle = "本方支付";
                            //浮动利率利息利率类型
                            customerConfirmedPurchasePriceModel.RateTypeReceiing = intrtEntrstInf.PySdIntRtTpCd;
                            customerConfirmedPurchasePriceModel.FloatingRateMultipleReceiing = intrtEntrstInf.PySdFtIRFctrCeft;
                            customerConfirmedPurchasePriceModel.FloatingRateTypeReceiingDisplay = intrtEntrstInf.PySdFtIRNm;
                            customerConfirmedPurchasePriceModel.FloatingRateSpreadReceiing = (DataConvert.Object2Double(intrtEntrstInf.PySdAcMns) * 10000.0).ToString();
                        }
                    }

                    //费用信息
                    if (gResponse.EntrstCost != null && gResponse.EntrstCost.Count > 0)
                    {
                        EntrstCost entrstCost = gResponse.EntrstCost.FirstOrDefault();

                        //费用币种
                        customerConfirmedPurchasePriceModel.CostCurrency = entrstCost.CostCcyCd;
                        customerConfirmedPurchasePriceModel.CostCurrencyDisplay = ParamHandler.Instance.GetParamEnNmBySrcEntIdAndVal("106784", entrstCost.CostCcyCd);
                        //费用金额
                        customerConfirmedPurchasePriceModel.Expenses = entrstCost.EpnsAmt;
                        customerConfirmedPurchasePriceModel.ExpensesDisplay = entrstCost.EpnsAmt.FormatMoney(2, "");
                        //缴付日期
                        customerConfirmedPurchasePriceModel.DeliveryDate = entrstCost.PyDayDlayDys;

                        //收付方向 //付方111，收方110
                        customerConfirmedPurchasePriceModel.CostDrcCd = entrstCost.CostDrcCd;
                        customerConfirmedPurchasePriceModel.CostDrcDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114296", entrstCost.CostDrcCd);
                    }
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
            return customerConfirmedPurchasePriceModel;
        }

        /// <summary>
        /// Routes by the peer flag captured in the constructor; aprvFormID and deliveryDate are
        /// used only by the peer flow. When false comes back, the failure has already been shown to
        /// the user.
        /// </summary>
        public bool ConfirmTransaction(string entrustmentNo, string aprvFormID, string deliveryDate)
        {
            if (smBsnInd == "1")
            {
                return ConfirmSameBusTransAction(entrustmentNo, aprvFormID, deliveryDate);
            }
            else
            {
                return ConfirmEnterPriceTransAction(entrustmentNo);
            }
        }

        /// <summary>
        /// Same routing as ConfirmTransaction; the enterprise cancel needs only the entrustment
        /// number.
        /// </summary>
        public bool CancelTransAction(string entrustmentNo, string aprvFormID, string deliveryDate)
        {
            if (smBsnInd == "1")
            {
                return CancelSameBusTransAction(entrustmentNo, aprvFormID, deliveryDate);
            }
            else
            {
                return CancelEnterPriceTransAction(entrustmentNo);
            }
        }

        /// <summary>
        /// 取消交易信息
        /// </summary>
        private bool CancelEnterPriceTransAction(string entrustmentNo)
        {
            try
            {
                RequestA0551R404 requestA0551R404 = new RequestA0551R404();
                requestA0551R404.FnMktInsnID = entrustmentNo;
                // Customer and approver fields come from the current environment, so a missing
                // company or user throws here and is reported as a failed cancel.
                requestA0551R404.CstID = Environments.Instance.CurCompany.CompanyId;
                requestA0551R404.CstNm = Environments.Instance.CurCompany.CompanyNm;
                requestA0551R404.AprvPsnID = Environments.Instance.CurUser.EntpOprId;
                requestA0551R404.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm;
                requestA0551R404.WFEXTRPID = WFEXTRPID;
                // The enum's integer value is padded to two digits: 4 would become "04", and a
                // two-digit value is passed unchanged.
                string code106403 = Convert.ToInt32(FnMktMgTpCdEnums.Cancel).ToString();
                requestA0551R404.FnMktMgTpCd = code106403.Length == 1 ? "0" + code106403 : code106403;

                // The service result is not checked; any return without an exception counts as
                // success.
                customerConfirmedPurchasePriceBllService.CancelTransaction(requestA0551R404);

                return true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户确认不成交失败", new ExceptonMessageWindow());
                return false;
            }
        }

        /// <summary>
        /// 取消交易信息
        /// </summary>
        private bool CancelSameBusTransAction(string entrustmentNo, string aprvFormID, string deliveryDate)
        {
            try
            {
                // Cancel sends the same K643 request that confirmation uses, with management type
                // "06" instead of "03". As with the enterprise cancel, only an exception makes
                // this return false.
                RequestA0541K643 requestA0541K643 = SetConditionsK643("06", entrustmentNo, aprvFormID, deliveryDate);
                customerConfirmedPurchasePriceBllService.ConfirmTransactionPeerCustomer(requestA0541K643);

                return true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户确认不成交失败", new ExceptonMessageWindow());
                return false;
            }
        }

        /// <summary>
        /// Builds the K643 request shared by both peer actions. The entrustment number goes into
        /// BrEntrstAprvFormID, HBBnkTxnInd is always "0", and only the management type code differs
        /// between confirm and cancel.
        /// </summary>
        private RequestA0541K643 SetConditionsK643(string fnMktMgTpCd, string entrustmentNo, string aprvFormID, string deliveryDate)
        {
        
            RequestA0541K643 requestK643 = new RequestA0541K643()
            {
                BrEntrstAprvFormID = entrustmentNo,
                AprvFormID = aprvFormID,
                PyDayDlayDys = deliveryDate,
                HBBnkTxnInd = "0",
                FnMktMgTpCd = fnMktMgTpCd
            };

            return requestK643;
        }

        /// <summary>
        /// 确认交易信息
        /// </summary>
        private bool ConfirmEnterPriceTransAction(string entrustmentNo)
        {
            try
            {
                RequestA0551R411 requestA0551R411 = new RequestA0551R411();
                requestA0551R411.FnMktInsnID = entrustmentNo;
                // Success requires the service to return exactly 1; any other value shows a
                // failure box and returns false.
                if (customerConfirmedPurchasePriceBllService.ConfirmTransaction(requestA0551R411) == 1)
                {
                    return true;
                }
                else
                {
                    ConfirmMessageBox.Show("确认失败", "客户确认成交失败!", MessageBoxButton.OK);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户确认成交失败", new ExceptonMessageWindow());
                return false;
            }
        }

        private bool ConfirmSameBusTransAction(string entrustmentNo, string aprvFormID, string deliveryDate)
        {
            try
            {
                RequestA0541K643 requestA0541K643 = SetConditionsK643("03", entrustmentNo, aprvFormID, deliveryDate);
                ResponseA0541K643 gResponse = customerConfirmedPurchasePriceBllService.ConfirmTransactionPeerCustomer(requestA0541K643);

                // A peer confirm counts as successful only when the response has a non-blank
                // TxnRcrdID. A null response or a blank ID shows a message and returns false.
                if (gResponse != null && !string.IsNullOrWhiteSpace(gResponse.TxnRcrdID))
                {
                    return true;
                }
                else
                {
                    ConfirmMessageBox.Show("确认成交", "客户确认成交失败.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户确认成交失败", new ExceptonMessageWindow());
                return false;
            }
        }
    }
}
