/*
 * Shows the details of one order as bindable text properties for a detail panel. The constructor
 * takes an OrderInfoEntity and, through LoadPage, fills the type and state fields from it. A
 * caller must then pass a business number to LoadData, which fetches the order detail through
 * IOrderInfoQueryBllService and lets LoadEntityData copy and translate the response into the
 * remaining properties. LoadEntityData reads BusinessType, so it relies on LoadPage having run
 * first. Code values become display names through ParamHandler lookups, often falling back to the
 * raw code when the lookup returns nothing.
 */
using System;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551E663;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Common;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class COrderInfoDetailViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Created in the constructor and used only by LoadData to fetch the order detail.
        /// </summary>
        private IOrderInfoQueryBllService orderInfoQueryBllService;
        /// <summary>
        /// Source entity given to the constructor; LoadPage dereferences it, so passing null makes
        /// construction throw a NullReferenceException.
        /// </summary>
        private OrderInfoEntity OrderInfoEntity;

        #region [生命周期]
        public COrderInfoDetailViewModel(OrderInfoEntity orderInfoEntity)
        {
            orderInfoQueryBllService = new OrderInfoQueryBllService();
            OrderInfoEntity = orderInfoEntity;
            // Runs after the field initializers, so the values it assigns replace defaults such as
            // the initial productType, orderType and orderTypeDes.
            LoadPage();
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour; the data is filled by the constructor and by
        /// LoadData instead.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
        }

        private void LoadPage()
        {
            BusinessType = OrderInfoEntity.BusinessTypeCd;
            FnMkTnTpCd = OrderInfoEntity.FnMkTnTpCd;
            ProductType = OrderInfoEntity.FnMkTnTpCd;
            // ProductType depends only on BusinessType: "01" or "02" gives "00000998", while any
            // other value, such as "03", an empty string or null, gives "00000999".
            if (BusinessType == "01" || BusinessType == "02")
            {
                ProductType = "00000998";
            }
            else
            {
                ProductType = "00000999";
            }
            OrderType = OrderInfoEntity.OrderType;
            // Looks up the display name of the order-type code; when none comes back, the raw code
            // is shown instead.
            OrderTypeDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyPdOrdTpCd, OrderType);
            if (string.IsNullOrEmpty(OrderTypeDes))
            {
                OrderTypeDes = OrderType;
            }
            // The suffix is appended after the fallback, so a code with no name, say "05",
            // displays as "05" followed by the suffix.
            OrderTypeDes = OrderTypeDes + "单";
            // Business type names come from another parameter set, keyed by a literal id rather
            // than a ParamKeys constant, with the same raw-code fallback but no suffix.
            BusinessTypeDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", BusinessType);
            if (string.IsNullOrEmpty(BusinessTypeDes))
            {
                BusinessTypeDes = BusinessType;
            }
            OrderState = OrderInfoEntity.OrderStateCd;
            // Unlike the two lookups above there is no fallback here, so an unknown state code
            // leaves OrderStateDes as whatever the lookup returned, possibly empty or null.
            OrderStateDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129934", OrderInfoEntity.OrderStateCd);
        }
        #endregion
        #region [字段]
        /// <summary>
        /// Initial values visible before LoadPage runs; LoadPage overwrites productType, orderType
        /// and orderTypeDes in every case.
        /// </summary>
        string productType = "00000998";
        string orderType = "02";
        string orderTypeDes = "双向单";
        string orderMakeType;
        string businessNumber;
        string projectType;
        string orderState;
        string orderStateDes;
        string businessType;
        string fnMkTnTpCd;
        string businessTypeDes;
        string currencyPair;
        string currenty1Direction;
        string accNO1;
        string accNO2;
        string accNo1Amount;
        string accNo2Amount;
        string priceTrigger;
        string transDate;
        string jgDate;
        string lossPirce;
        string profitPrice;
        string entrustAmount;
        string entrustAmountDesc;
        string infactPrice;
        string infactAmount;
        string orderStDt;
        string balance;
        string balanceDes;
        string transTerm;
        string entrustCurrency;
        string statisCode;
        string transCode;
        string sAFEExStUseCd;
        string sAFEExStUseCdDesc;
        string btchPtsIDDsc;
        string invalidReason;
        string remark;
        string frCltFxTnCstTlrnNVal;
        #endregion
        #region [属性]
        /// <summary>
        /// Each property below stores into its backing field through the inherited Set helper,
        /// which is given the property by expression so that bindings are told the named property
        /// changed.
        /// </summary>
        public string ProductType
        {
            get
            {
                return productType;
            }
            set
            {
                Set(() => ProductType, ref productType, value);
            }
        }
        public string OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                Set(() => OrderType, ref orderType, value);
            }
        }
        public string OrderTypeDes
        {
            get
            {
                return orderTypeDes;
            }
            set
            {
                Set(() => OrderTypeDes, ref orderTypeDes, value);
            }
        }
        public string OrderMakeType
        {
            get
            {
                return orderMakeType;
            }
            set
            {
                Set(() => OrderMakeType, ref orderMakeType, value);
            }
        }
        public string BusinessNumber
        {
            get
            {
                return businessNumber;
            }
            set
            {
                Set(() => BusinessNumber, ref businessNumber, value);
            }
        }
        public string ProjectType
        {
            get
            {
                return projectType;
            }
            set
            {
                Set(() => ProjectType, ref projectType, value);
            }
        }
        public string OrderState
        {
            get
            {
                return orderState;
            }
            set
            {
                Set(() => OrderState, ref orderState, value);
            }
        }
        public string OrderStateDes
        {
            get
            {
                return orderStateDes;
            }
            set
            {
                Set(() => OrderStateDes, ref orderStateDes, value);
            }
        }
        public string BusinessType
        {
            get
            {
                return businessType;
            }
            set
            {
                Set(() => BusinessType, ref businessType, value);
            }
        }
        public string FnMkTnTpCd
        {
            get
            {
                return fnMkTnTpCd;
            }
            set
            {
                Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value);
            }
        }
        public string BusinessTypeDes
        {
            get
            {
                return businessTypeDes;
            }
            set
            {
                Set(() => BusinessTypeDes, ref businessTypeDes, value);
            }
        }
        public string CurrencyPair
        {
            get
            {
                return currencyPair;
            }
            set
            {
                Set(() => CurrencyPair, ref currencyPair, value);
            }
        }
        public string Currenty1Direction
        {
            get
            {
                return currenty1Direction;
            }
            set
            {
                Set(() => Currenty1Direction, ref currenty1Direction, value);
            }
        }
        public string AccNO1
        {
            get
            {
                return accNO1;
            }
            set
            {
                Set(() => AccNO1, ref accNO1, value);
            }
        }
        public string AccNO2
        {
            get
            {
                return accNO2;
            }
            set
            {
                Set(() => AccNO2, ref accNO2, value);
            }
        }
        public string AccNO1Amount
        {
            get
            {
                return accNo1Amount;
            }
            set
            {
                Set(() => AccNO1Amount, ref accNo1Amount, value);
            }
        }
        public string AccNO2Amount
        {
            get
            {
                return accNo2Amount;
            }
            set
            {
                Set(() => AccNO2Amount, ref accNo2Amount, value);
            }
        }
        public string PriceTrigger
        {
            get
            {
                return priceTrigger;
            }
            set
            {
                Set(() => PriceTrigger, ref priceTrigger, value);
            }
        }
        /// <summary>
        /// The raw value from the response is stored unchanged; only reading reformats it to the
        /// yyyy/MM/dd pattern via ParseExactValueToStr, so the stored and returned strings can
        /// differ.
        /// </summary>
        public string TransDate
        {
            get
            {
                return transDate.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                Set(() => TransDate, ref transDate, value);
            }
        }
        /// <summary>
        /// Same read-time reformatting as TransDate, applied to the DstlDlvDt value copied in
        /// LoadEntityData.
        /// </summary>
        public string JGDate
        {
            get
            {
                return jgDate.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                Set(() => JGDate, ref jgDate, value);
            }
        }
        /// <summary>
        /// Backed by the field lossPirce; LoadEntityData fills it from StplsEntrstPrc, while
        /// ProfitPrice below comes from EntrstPrc.
        /// </summary>
        public string LossPrice
        {
            get
            {
                return lossPirce;
            }
            set
            {
                Set(() => LossPrice, ref lossPirce, value);
            }
        }
        public string ProfitPrice
        {
            get
            {
                return profitPrice;
            }
            set
            {
                Set(() => ProfitPrice, ref profitPrice, value);
            }
        }
        public string EntrustAmount
        {
            get
            {
                return entrustAmount;
            }
            set
            {
                Set(() => EntrustAmount, ref entrustAmount, value);
            }
        }
        /// <summary>
        /// Companion of EntrustAmount: the raw amount stays in EntrustAmount, while this one holds
        /// the text formatted with the N2 pattern.
        /// </summary>
        public string EntrustAmountDesc
        {
            get
            {
                return entrustAmountDesc;
            }
            set
            {
                Set(() => EntrustAmountDesc, ref entrustAmountDesc, value);
            }
        }

        public string InfactPrice
        {
            get
            {
                return infactPrice;
            }
            set
            {
                Set(() => InfactPrice, ref infactPrice, value);
            }
        }
        public string InfactAmount
        {
            get
            {
                return infactAmount;
            }
            set
            {
                Set(() => InfactAmount, ref infactAmount, value);
            }
        }
        public string OrderStDt
        {
            get
            {
                return orderStDt;
            }
            set
            {
                Set(() => OrderStDt, ref orderStDt, value);
            }
        }
        public string Balance
        {
            get
            {
                return balance;
            }
            set
            {
                Set(() => Balance, ref balance, value);
            }
        }
        public string BalanceDes
        {
            get
            {
                return balanceDes;
            }
            set
            {
                Set(() => BalanceDes, ref balanceDes, value);
            }
        }
        public string TransTerm
        {
            get
            {
                return transTerm;
            }
            set
            {
                Set(() => TransTerm, ref transTerm, value);
            }
        }
        public string EntrustCurrency
        {
            get
            {
                return entrustCurrency;
            }
            set
            {
                Set(() => EntrustCurrency, ref entrustCurrency, value);
            }
        }
        public string StatisCode
        {
            get
            {
                return statisCode;
            }
            set
            {
                Set(() => StatisCode, ref statisCode, value);
            }
        }
        public string TransCode
        {
            get
            {
                return transCode;
            }
            set
            {
                Set(() => TransCode, ref transCode, value);
            }
        }
        public string SAFEExStUseCd
        {
            get
            {
                return sAFEExStUseCd;
            }
            set
            {
                Set(() => SAFEExStUseCd, ref sAFEExStUseCd, value);
            }
        }
        public string SAFEExStUseCdDesc
        {
            get
            {
                return sAFEExStUseCdDesc;
            }
            set
            {
                Set(() => SAFEExStUseCdDesc, ref sAFEExStUseCdDesc, value);
            }
        }
        public string BtchPtsIDDsc
        {
            get
            {
                return btchPtsIDDsc;
            }
            set
            {
                Set(() => BtchPtsIDDsc, ref btchPtsIDDsc, value);
            }
        }
        public string InvalidReason
        {
            get
            {
                return invalidReason;
            }
            set
            {
                Set(() => InvalidReason, ref invalidReason, value);
            }
        }
        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                Set(() => Remark, ref remark, value);
            }
        }

        public string FrCltFxTnCstTlrnNVal
        {
            get
            {
                return frCltFxTnCstTlrnNVal;
            }
            set
            {
                Set(() => FrCltFxTnCstTlrnNVal, ref frCltFxTnCstTlrnNVal, value);
            }
        }

        /// <summary>
        /// The Display properties that follow are not assigned by LoadPage or LoadEntityData; any
        /// value they hold has to be set from outside this class.
        /// </summary>
        string currency1AccDisplay;
        public string Currency1AccDisplay
        {
            get { return currency1AccDisplay; }
            set
            {
                Set(() => Currency1AccDisplay, ref currency1AccDisplay, value);
            }
        }

        string currency1AmountDisplay;
        public string Currency1AmountDisplay
        {
            get { return currency1AmountDisplay; }
            set
            {
                Set(() => Currency1AmountDisplay, ref currency1AmountDisplay, value);
            }
        }

        string tjCodeDisplay;
        public string TjCodeDisplay
        {
            get { return tjCodeDisplay; }
            set
            {
                Set(() => TjCodeDisplay, ref tjCodeDisplay, value);
            }
        }

        string jhUsedDisplay;
        public string JhUsedDisplay
        {
            get { return jhUsedDisplay; }
            set
            {
                Set(() => JhUsedDisplay, ref jhUsedDisplay, value);
            }
        }

        string pjCodeDisplay;
        public string PjCodeDisplay
        {
            get { return pjCodeDisplay; }
            set
            {
                Set(() => PjCodeDisplay, ref pjCodeDisplay, value);
            }
        }

        string projectTypeDisplay;
        public string ProjectTypeDisplay
        {
            get { return projectTypeDisplay; }
            set
            {
                Set(() => ProjectTypeDisplay, ref projectTypeDisplay, value);
            }
        }

        string currency2AccDisplay;
        /// <summary>
        /// Bindings must use the property name Currenty2AccDisplay; the backing field
        /// currency2AccDisplay is spelled differently.
        /// </summary>
        public string Currenty2AccDisplay
        {
            get { return currency2AccDisplay; }
            set
            {
                Set(() => Currenty2AccDisplay, ref currency2AccDisplay, value);
            }
        }

        string currency2AmountDisplay;
        public string Currency2AmountDisplay
        {
            get { return currency2AmountDisplay; }
            set
            {
                Set(() => Currency2AmountDisplay, ref currency2AmountDisplay, value);
            }
        }

        string transCodeDisplay;
        public string TransCodeDisplay
        {
            get { return transCodeDisplay; }
            set
            {
                Set(() => TransCodeDisplay, ref transCodeDisplay, value);
            }
        }

        string jhUsedDescDisplay;
        public string JhUsedDescDisplay
        {
            get { return jhUsedDescDisplay; }
            set
            {
                Set(() => JhUsedDescDisplay, ref jhUsedDescDisplay, value);
            }
        }

        string remarkDisplay;
        public string RemarkDisplay
        {
            get { return remarkDisplay; }
            set
            {
                Set(() => RemarkDisplay, ref remarkDisplay, value);
            }
        }
        string price1Display;
        public string Price1Display
        {
            get { return price1Display; }
            set
            {
                Set(() => Price1Display, ref price1Display, value);
            }
        }

        string price2Display;
        public string Price2Display
        {
            get { return price2Display; }
            set
            {
                Set(() => Price2Display, ref price2Display, value);
            }
        }

        #endregion

        #region [命令]
        ICommand colseCommand;
        /// <summary>
        /// Created on first read and cached in colseCommand, so every read returns the same
        /// RelayCommand instance.
        /// </summary>
        public ICommand ColseCommand
        {
            get
            {
                return colseCommand ?? (colseCommand = new RelayCommand(OnColseAction));
            }
        }

        ICommand printCommand;
        /// <summary>
        /// Created lazily and cached the same way as ColseCommand.
        /// </summary>
        public ICommand PrintCommand
        {
            get { return printCommand ?? (printCommand = new RelayCommand(OnPrintAction)); }

        }
        #endregion
        #region [数据加载]
        /// <summary>
        /// 请求查询数据
        /// </summary>
        /// <param name="businessNumber"></param>
        public bool LoadData(string businessNumber)
        {
            // Returns true only when both the service call and LoadEntityData complete; any
            // exception from either is handed to ExManager.ProcessException with a message and a
            // new ExceptonMessageWindow, and false is returned.
            try
            {
                // The business number comes from the caller, not from OrderInfoEntity, and the two
                // are not compared here.
                ResponseA0551E663 response = orderInfoQueryBllService.GetOrderDetail(businessNumber);
                // If this throws partway, properties set before the failure keep their new values,
                // since nothing is rolled back.
                LoadEntityData(response);
                return true;
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "订单信息查询失败", new ExceptonMessageWindow());
                return false;
            }
        }
        #endregion

        #region [私有方法]
        /// <summary>
        /// 处理返回数据
        /// </summary>
        private void LoadEntityData(ResponseA0551E663 response)
        {
            // Default label, replaced only when FXPrcDetrModCd is exactly "10".
            OrderMakeType = "订单交易";
            if (response.FXPrcDetrModCd == "10")
            {
                OrderMakeType = "订单";
            }
            BusinessNumber = response.FXEtrsTxArID;
            // No fallback here, so an unknown code leaves ProjectType as the lookup result.
            ProjectType = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", response.FrCltFxTnDlFndsCharCd);
            CurrencyPair = response.CcyPairEngShtNm;
            // Reads BusinessType set by LoadPage in the constructor; this branch decides how the
            // deposit and draw accounts and the two currency amounts are ordered.
            if (BusinessType == "01" || BusinessType == "02")
            {
                // "156".Equals is used so that a null currency code simply takes the else branch.
                // Example: a draw currency of "156" puts DstlDepAccNo in AccNO1 and DstlDrwAccNo
                // in AccNO2; any other value swaps them.
                if ("156".Equals(response.FrCltFxTnDstlDrwCcyCd))
                {
                    AccNO1 = response.DstlDepAccNo;
                    AccNO2 = response.DstlDrwAccNo;
                }
                else
                {
                    AccNO1 = response.DstlDrwAccNo;
                    AccNO2 = response.DstlDepAccNo;
                }
                // Amount order is decided separately from account order, by CmdtyCcyCd: when it is
                // "156", AccNO1Amount gets the currency 2 amount and AccNO2Amount the currency 1
                // amount; otherwise they stay in currency 1, currency 2 order.
                if ("156".Equals(response.CmdtyCcyCd))
                {
                    AccNO1Amount = response.FrCltFxTnCcy2DstlAmt;
                    AccNO2Amount = response.FrCltFxTnCcy1DstlAmt;
                }
                else
                {
                    AccNO1Amount = response.FrCltFxTnCcy1DstlAmt;
                    AccNO2Amount = response.FrCltFxTnCcy2DstlAmt;
                }
            }
            else
            {
                // For other business types the account order follows FnMkTnDrcCd: "01" puts the
                // deposit account first, and any other value, including null, puts the draw
                // account first.
                if (response.FnMkTnDrcCd == "01")
                {
                    AccNO1 = response.DstlDepAccNo;
                    AccNO2 = response.DstlDrwAccNo;
                }
                else
                {
                    AccNO1 = response.DstlDrwAccNo;
                    AccNO2 = response.DstlDepAccNo;
                }
                // In this branch the amounts always stay in currency 1, currency 2 order, whatever
                // the direction.
                AccNO1Amount = response.FrCltFxTnCcy1DstlAmt;
                AccNO2Amount = response.FrCltFxTnCcy2DstlAmt;
                // Currenty1Direction is set only in this branch; for business types "01" and "02"
                // it keeps its previous value, null on a fresh instance.
                Currenty1Direction = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, response.FnMkTnDrcCd);
            }
            InfactAmount = response.SetAmt;
            // PriceTrigger is filled only for these two order-state codes; for any other state it
            // keeps its previous value.
            if (response.FrCltFxTnOdrStCd == "091011" || response.FrCltFxTnOdrStCd == "171023")
            {
                PriceTrigger = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("724749", response.OdrMDlTpCd);
            }
            TransDate = response.TxnDt;
            JGDate = response.DstlDlvDt;
            ProfitPrice = response.EntrstPrc;
            LossPrice = response.StplsEntrstPrc;
            EntrustAmount = response.EntrstAmt;
            // Same source as EntrustAmount, passed through ToNumberStrFormat with the N2 pattern
            // for display.
            EntrustAmountDesc = response.EntrstAmt.ToNumberStrFormat("N2");
            InfactPrice = response.CstMDlPrc;
            // When DstlTxnDdlnCd is empty, TransTerm is left untouched; otherwise its looked-up
            // name is used, or the raw code if the lookup comes back empty.
            if (!string.IsNullOrEmpty(response.DstlTxnDdlnCd))
            {
                
                TransTerm = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCdForward, response.DstlTxnDdlnCd);
                if(string.IsNullOrEmpty(TransTerm))
                {
                    TransTerm = response.DstlTxnDdlnCd;
                }
            }
            if (!string.IsNullOrEmpty(response.TnCcyCd))
            {
                // Resolves the currency code through PairCache; a missing entry falls back to
                // showing the code itself, and an empty code leaves EntrustCurrency unchanged.
                CcycdInfo ccycdInfo = PairCache.Instance.GetCcycdInfo(response.TnCcyCd);
                if (ccycdInfo != null)
                {
                    EntrustCurrency = ccycdInfo.CcyEnDesc;
                }
                else
                {
                    EntrustCurrency = response.TnCcyCd;
                }
            }

            // Converts PdOrdVldDtTm to a DateTime and formats it with a 24-hour clock; a value
            // Convert.ToDateTime cannot parse throws, and LoadData catches it after the properties
            // above are already set.
            OrderStDt =Convert.ToDateTime(response.PdOrdVldDtTm).ToString("yyyy/MM/dd HH:mm:ss");
            Balance = response.BalshrtPcsgTpCd;
            // Balance keeps the raw code and BalanceDes its looked-up name, with no fallback.
            BalanceDes = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("149696", response.BalshrtPcsgTpCd);
            // String concatenation treats a null part as empty, so a missing half yields just the
            // other half, and if both are missing the result is an empty string.
            StatisCode = response.StatCdNmSbjCharCd + response.StatCdNmSBdyCharCd;
            TransCode = response.SAFETxnID;
            SAFEExStUseCd = response.SAFEExStUseCd;
            // Empty or null texts are shown as "--" here and for Remark below, while InvalidReason
            // and the other fields are copied as they are.
            SAFEExStUseCdDesc = string.IsNullOrEmpty(response.ExStDtlUseDsc) ? "--" : response.ExStDtlUseDsc;
            BtchPtsIDDsc = response.SAFEBtchPtsIDDsc;
            Remark = string.IsNullOrEmpty(response.Rmrk) ? "--" : response.Rmrk;
            InvalidReason = response.ErrRDsc;
            FrCltFxTnCstTlrnNVal = response.FrCltFxTnCstTlrnNVal;
        }

      

        private void OnColseAction()
        {
            // When Window is null the command does nothing.
            if (Window != null)
            {
                Window.Close();
            }
        }
        
              
        private void OnPrintAction()
        {

        }


        #endregion
    }
}
