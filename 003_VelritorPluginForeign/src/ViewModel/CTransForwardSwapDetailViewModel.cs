/*
 * Loads one foreign-exchange transaction by its identifier and exposes its fields as bindable
 * properties for a details view, covering product type codes "02" and "03". ViewLoaded runs
 * QueryDataInfo once per instance. QueryDataInfo calls the service, keeps the first detail record
 * in Transactiondetail and hands it to Data2View. Data2View first adjusts amounts through
 * SpecialDeal, then copies values into the properties. Many code properties turn codes into
 * display names through ParamHandler parameter tables or PairCache currency entries, either in
 * their setters or on every read. Data2View depends on FrCltFxTnPDTpCd and Transactiondetail being
 * set before it runs, and QueryDataInfo sets both first.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using Allemex.Core;
using System;
using System.Linq;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 交易信息详情
    /// </summary>
    public class CTransForwardSwapDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Guard read and set by ViewLoaded, so the service query runs at most once per instance
        /// even if the view is loaded again.
        /// </summary>
        bool isload = false;
        /// <summary>
        /// 外汇交易业务状态代码
        /// </summary>
        public string FxFwdTxnModCd;
        /// <summary>
        /// 操作标识
        /// </summary>
        public string OperateFlag;
        /// <summary>
        /// First record of the last successful query. Data2View reads the pending balance and the
        /// swap prices from this field rather than from its argument, so it must be assigned before
        /// Data2View is called.
        /// </summary>
        protected TransactionDetail Transactiondetail;
        /// <summary>
        /// Leaves FxTnARID null, so QueryDataInfo returns without querying until FxTnARID is
        /// assigned.
        /// </summary>
        public CTransForwardSwapDetailViewModel() { }
        /// <summary>
        /// Sets the flow type and sub-flow used by the frame, and stores the identifier that
        /// QueryDataInfo sends to the service.
        /// </summary>
        public CTransForwardSwapDetailViewModel(String fxTnARID)
        {
            FlowType = FlowType.Exchange33Detail;
            SubFlowType ="Detail";
            FxTnARID = fxTnARID;
            Title = "交易信息详情";
        }
        /// <summary>
        /// Same setup as the single-argument constructor, plus the operate flag. This constructor
        /// does not set Title.
        /// </summary>
        public CTransForwardSwapDetailViewModel(string fxTnARID, string operateflag)
        {
            FlowType = FlowType.Exchange33Detail;
            SubFlowType = "Detail";
            FxTnARID = fxTnARID;
            OperateFlag = operateflag;
        }
        #region 绑定的参数
        //外汇交易类型
        string frCltFxTnPDTpCd = "";
        /// <summary>
        /// Setting this also fills FrCltFxTnPDTpCdDes. "02" gives 远期 and "03" gives 掉期; any other
        /// code leaves the previous description in place.
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return frCltFxTnPDTpCd; }
            set
            {
                // The comparisons below read the property after Set has stored the new value, so
                // they test the incoming code.
                Set(ref frCltFxTnPDTpCd, value);
                if (FrCltFxTnPDTpCd == "02")
                {
                    FrCltFxTnPDTpCdDes = "远期";
                }
                if (FrCltFxTnPDTpCd == "03")
                {
                    FrCltFxTnPDTpCdDes = "掉期";
                }
            }
        }
        //外汇交易类型
        string frCltFxTnPDTpCdDes = "";
        public string FrCltFxTnPDTpCdDes
        {
            get { return frCltFxTnPDTpCdDes; }
            set { Set(ref frCltFxTnPDTpCdDes, value); }
        }
        string fXPrcDetrModCd;
        /// <summary>
        /// 汇价确定方式代码
        /// </summary>
        public string FXPrcDetrModCd
        {
            get
            {
                return fXPrcDetrModCd;
            }
            set
            {
                Set(ref fXPrcDetrModCd, value);
                // A null or empty code skips the lookup and keeps the earlier description.
                if (!string.IsNullOrEmpty(value))
                {
                    FXPrcDetrModCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, FXPrcDetrModCd);
                }
            }
        }
        string fXPrcDetrModCdDes;
        /// <summary>
        /// 汇价确定方式代码名称
        /// </summary>
        public string FXPrcDetrModCdDesc
        {
            get
            {
                return fXPrcDetrModCdDes;
            }
            set
            {
                Set(ref fXPrcDetrModCdDes, value);
            }
        }
        string frCltFxTnPcsgStCd;
        /// <summary>
        /// 外汇交易处理状态代码
        /// </summary>
        public string FrCltFxTnPcsgStCd
        {
            get
            {
                return frCltFxTnPcsgStCd;
            }
            set
            {
                Set(ref frCltFxTnPcsgStCd, value);
                // An empty status keeps the previous description. Data2View may remap status
                // "091034" to "091032" after the first set, and the second set then replaces the
                // description.
                if (!string.IsNullOrEmpty(value))
                {
                    FrCltFxTnPcsgStCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnPcsgStCd, FrCltFxTnPcsgStCd);
                }
            }
        }
        string frCltFxTnPcsgStCdDes;
        /// <summary>
        /// 外汇交易处理状态代码名称
        /// </summary>
        public string FrCltFxTnPcsgStCdDesc
        {
            get
            {
                return frCltFxTnPcsgStCdDes;
            }
            set
            {
                Set(ref frCltFxTnPcsgStCdDes, value);
            }
        }
        /// <summary>
        /// 委托价
        /// </summary>
        public string entrstPrc;
        /// <summary>
        /// Plain pass-through. The backing field is public, and writing it directly raises no
        /// change notification.
        /// </summary>
        public string EntrstPrc
        {
            get { return entrstPrc; }
            set { Set(ref entrstPrc, value); }
        }
        string txnPpsCd;
        /// <summary>
        /// 交易目的
        /// </summary>
        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set
            {
                Set(ref txnPpsCd, value);
                // TxnPpsCdDesc has no backing field, so the view only refreshes it through this
                // notification.
                RaisePropertyChanged("TxnPpsCdDesc");
            }
        }
        /// <summary>
        /// 交易目的
        /// </summary>
        public string TxnPpsCdDesc
        {
            // An empty purpose code displays the literal "新签交易" and does not look up parameter
            // table "106647". The TxnPpsCd setter announces a change for this property.
            get { return string.IsNullOrEmpty(TxnPpsCd) ? "新签交易" : ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyTxnPpsCd, TxnPpsCd); }
        }
        string chnlLrgClssCd;
        /// <summary>
        /// 发起渠道类型
        /// </summary>
        public string ChnlLrgClssCd
        {
            get { return chnlLrgClssCd; }
            set
            {
                Set(ref chnlLrgClssCd, value);
                // Keeps the computed ChnlLrgClssCdDesc in step with the code it depends on.
                RaisePropertyChanged("ChnlLrgClssCdDesc");
            }
        }
        /// <summary>
        /// 发起渠道类型
        /// </summary>
        public string ChnlLrgClssCdDesc
        {
            get
            {
                // An empty code returns an empty string without a lookup. A code with no parameter
                // name falls back to the raw code; for example, a missing entry for "X1" displays
                // "X1".
                string result = string.Empty;
                if (!string.IsNullOrEmpty(ChnlLrgClssCd))
                {
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyChnlLrgClssCd, ChnlLrgClssCd);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = ChnlLrgClssCd;
                    }
                }
                return result;
            }
        }
        string chnlTpCd;
        /// <summary>
        /// 发起渠道代码
        /// </summary>
        public string ChnlTpCd
        {
            get { return chnlTpCd; }
            set
            {
                Set(ref chnlTpCd, value);
            }
        }
        /// <summary>
        /// 发起渠道代码
        /// </summary>
        public string ChnlTpCdDesc { get; set; }
        string frCltFxTnCstDstlPrc;
        /// <summary>
        /// 客户外汇交易成本汇率结算价
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            get { return frCltFxTnCstDstlPrc; }
            set { Set(ref frCltFxTnCstDstlPrc, value); }
        }
        string frCltFxTnCstNrEndPrc;
        /// <summary>
        /// 客户外汇交易成本汇率近端价
        /// </summary>
        public string FrCltFxTnCstNrEndPrc
        {
            get { return frCltFxTnCstNrEndPrc; }
            set { Set(ref frCltFxTnCstNrEndPrc, value); }
        }
        string frCltFxTnDlFndsCharCd;
        /// <summary>
        /// 外汇交易外币交付性质代码
        /// </summary>
        public string FrCltFxTnDlFndsCharCd
        {
            get
            {
                return frCltFxTnDlFndsCharCd;
            }
            set
            {
                Set(ref frCltFxTnDlFndsCharCd, value);
                // Unlike the other code setters, this one looks up the description even when the
                // value is null or empty, and stores whatever the lookup returns.
                FrCltFxTnDlFndsCharCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", FrCltFxTnDlFndsCharCd);
            }
        }
        string frCltFxTnDlFndsCharCdDes;
        /// <summary>
        /// 外汇交易外币交付性质代码名称
        /// </summary>
        public string FrCltFxTnDlFndsCharCdDesc
        {
            get
            {
                return frCltFxTnDlFndsCharCdDes;
            }
            set
            {
                Set(ref frCltFxTnDlFndsCharCdDes, value);
            }
        }
        string ccyPairEngShtNm;
        /// <summary>
        ///币对英文简称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set { Set(ref ccyPairEngShtNm, value); }
        }
        string fnMktBsnTpCd;
        /// <summary>
        /// 金融市场业务类型代码
        /// </summary>
        public string FnMktBsnTpCd
        {
            get { return fnMktBsnTpCd; }
            set
            {
                Set(ref fnMktBsnTpCd, value);
                // The description is computed on every read, so this notification is what makes
                // the view re-read it.
                RaisePropertyChanged("FnMktBsnTpCdDesc");
            }
        }
        /// <summary>
        /// 金融市场业务类型代码
        /// </summary>
        public string FnMktBsnTpCdDesc
        {
            get
            {
                string result = string.Empty;
                // There is no empty check here, so a null code is still passed to the lookup. An
                // empty result falls back to the raw code.
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = FnMktBsnTpCd;
                }
                return result;
            }
        }
        string dstlTxnDdlnCd;
        /// <summary>
        /// 结算交易截止代码
        /// </summary>
        public string DstlTxnDdlnCd
        {
            // The getter returns the looked-up name, or the raw code when the lookup finds
            // nothing, while the setter stores the raw code. Reading the property and writing it
            // back would therefore store the name instead of the code.
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, dstlTxnDdlnCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = dstlTxnDdlnCd;
                }
                return result;
            }
            set
            {
                Set(ref dstlTxnDdlnCd, value);
            }
        }
        string setlDt;
        /// <summary>
        /// 交易结算日期
        /// </summary>
        public string SetlDt
        {
            get { return setlDt; }
            set { Set(ref setlDt, value); }
        }
        string txnDt;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt
        {
            get { return txnDt; }
            set { Set(ref txnDt, value); }
        }
        /// <summary>
        /// Business date captured once, when the instance is constructed.
        /// </summary>
        public string fnMkTnDt = BusinessDateCache.Instance.GetBusnDate();
        /// <summary>
        /// Chinese (PRC) culture with user overrides enabled, created per instance.
        /// </summary>
        public IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
        /// <summary>
        /// Each view model creates its own service instance, and QueryDataInfo uses it for the
        /// detail request.
        /// </summary>
        public IForeignExChangeBllService service = new ForeignExChangeBllService();
        //金融市场交易类型
        string fnMkTnTpCd = "00001001";
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { Set(ref fnMkTnTpCd, value); }
        }
        /// <summary>
        /// Collapsed by default. QueryDataInfo only sets it for product type "02" with the two
        /// transaction types it checks, or to Collapsed for "03".
        /// </summary>
        System.Windows.Visibility fnMkTnTpCdVisibility = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility FnMkTnTpCdVisibility
        {
            get { return fnMkTnTpCdVisibility; }
            set { Set(ref fnMkTnTpCdVisibility, value); }
        }
        string foreignCcyCd;
        public string ForeignCcyCd
        {
            get { return foreignCcyCd; }
            set { Set(ref foreignCcyCd, value); }
        }
        /// <summary>
        /// Resolved through PairCache on every read; setting ForeignCcyCd does not raise a change
        /// for this property.
        /// </summary>
        public string ForeignCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ForeignCcyCd);
            }
        }
        string rmbCcyCd;
        public string RmbCcyCd
        {
            get { return rmbCcyCd; }
            set { Set(ref rmbCcyCd, value); }
        }
        /// <summary>
        /// Same per-read currency lookup as ForeignCcyCdDesc, keyed by RmbCcyCd.
        /// </summary>
        public string RmbCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(RmbCcyCd);
            }
        }
        string cmdtyCcyCd;
        public string CmdtyCcyCd
        {
            get { return cmdtyCcyCd; }
            set { Set(ref cmdtyCcyCd, value); }
        }
        /// <summary>
        /// Same per-read currency lookup, keyed by CmdtyCcyCd.
        /// </summary>
        public string CmdtyCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(CmdtyCcyCd);
            }
        }
        string valCcyCd;
        public string ValCcyCd
        {
            get { return valCcyCd; }
            set { Set(ref valCcyCd, value); }
        }
        /// <summary>
        /// Same per-read currency lookup, keyed by ValCcyCd.
        /// </summary>
        public string ValCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ValCcyCd);
            }
        }
        string frCltFxTnDslCcy1AccNo;
        /// <summary>
        /// 清算款项币种1账号
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo
        {
            get { return frCltFxTnDslCcy1AccNo; }
            set { Set(ref frCltFxTnDslCcy1AccNo, value); }
        }
        string frCltFxTnDslCcy2AccNo;
        /// <summary>
        /// 清算款项币种2账号
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo
        {
            get { return frCltFxTnDslCcy2AccNo; }
            set { Set(ref frCltFxTnDslCcy2AccNo, value); }
        }
        string frCltFxTnCcy1DstlAmt;
        /// <summary>
        /// 外汇交易币种1结算金额
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            get { return frCltFxTnCcy1DstlAmt; }
            set { Set(ref frCltFxTnCcy1DstlAmt, value); }
        }
        string frCltFxTnCcy1DstlAmtDesc;
        /// <summary>
        /// 外汇交易币种1结算金额(千分位)
        /// </summary>
        public string FrCltFxTnCcy1DstlAmtDesc
        {
            // Holds the N2-formatted copy of FrCltFxTnCcy1DstlAmt that Data2View writes after the
            // raw amount is settled.
            get { return frCltFxTnCcy1DstlAmtDesc; }
            set { Set(ref frCltFxTnCcy1DstlAmtDesc, value); }
        }
        string frCltFxTnCcy2DstlAmt;
        /// <summary>
        /// 外汇交易币种2结算金额
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            get { return frCltFxTnCcy2DstlAmt; }
            set { Set(ref frCltFxTnCcy2DstlAmt, value); }
        }
        string frCltFxTnCcy2DstlAmtDesc;
        /// <summary>
        /// 外汇交易币种2结算金额(千分位)
        /// </summary>
        public string FrCltFxTnCcy2DstlAmtDesc
        {
            // Holds the N2-formatted copy of FrCltFxTnCcy2DstlAmt, written by Data2View.
            get { return frCltFxTnCcy2DstlAmtDesc; }
            set { Set(ref frCltFxTnCcy2DstlAmtDesc, value); }
        }
        string rMBAccount;
        /// <summary>
        /// 人民币账号
        /// </summary>
        public string RMBAccount
        {
            get { return rMBAccount; }
            set { Set(ref rMBAccount, value); }
        }
        string foreignAccount;
        /// <summary>
        /// 外币账号
        /// </summary>
        public string ForeignAccount
        {
            get { return foreignAccount; }
            set { Set(ref foreignAccount, value); }
        }
        string rMBAmt;
        /// <summary>
        /// 人民币金额
        /// </summary>
        public string RMBAmt
        {
            get { return rMBAmt; }
            set { Set(ref rMBAmt, value); }
        }
        string foreignAmt;
        /// <summary>
        /// 外币金额
        /// </summary>
        public string ForeignAmt
        {
            get { return foreignAmt; }
            set { Set(ref foreignAmt, value); }
        }
        public string statcdnmsbjcharcd;
        /// <summary>
        /// 国际收支交易编码_主体特征代码及名称
        /// </summary>
        public string StatCdNmSbjCharCd
        {
            // For pairs containing "CNY", Data2View fills this with the subject code and the
            // object code joined into one string.
            get { return statcdnmsbjcharcd; }
            set { Set(ref statcdnmsbjcharcd, value); }
        }
        string statCdNmSBdyCharCd;
        /// <summary>
        /// 国际收支交易编码_客体特征代码及名称
        /// </summary>
        public string StatCdNmSBdyCharCd
        {
            get { return statCdNmSBdyCharCd; }
            set { Set(ref statCdNmSBdyCharCd, value); }
        }
        string sAFETxnID;
        /// <summary>
        /// Safe交易标识
        /// </summary>
        public string SAFETxnID
        {
            get { return sAFETxnID; }
            set { Set(ref sAFETxnID, value); }
        }
        string sAFEExStUseCd;
        /// <summary>
        /// Safe交易状况适用代码及描述
        /// </summary>
        public string SAFEExStUseCd
        {
            get { return sAFEExStUseCd; }
            set { Set(ref sAFEExStUseCd, value); }
        }
        /// <summary>
        /// Safe交易状况适用代码及描述
        /// </summary>
        public string SAFEExStUseCdDesc
        {
            // The description is computed per read from parameter table "123243", falling back to
            // the raw SAFEExStUseCd when the lookup returns empty. SAFEExStUseCd's setter raises
            // no change for this property.
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243" , SAFEExStUseCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = SAFEExStUseCd;
                }
                return result;
            }
        }
        string exStDtlUseDsc;
        /// <summary>
        /// Safe外汇交易状况细类
        /// </summary>
        public string ExStDtlUseDsc
        {
            get { return exStDtlUseDsc; }
            set { Set(ref exStDtlUseDsc, value); }
        }
        string sAFEBtchPtsIDDsc;
        /// <summary>
        /// Safe业务批次号名称
        /// </summary>
        public string SAFEBtchPtsIDDsc
        {
            get { return sAFEBtchPtsIDDsc; }
            set { Set(ref sAFEBtchPtsIDDsc, value); }
        }
        string rmrk;
        /// <summary>
        /// 交易附言
        /// </summary>
        public string Rmrk
        {
            get { return rmrk; }
            set { Set(ref rmrk, value); }
        }
        string smyCd;
        /// <summary>
        /// 应答码
        /// </summary>
        public string SmyCd
        {
            get
            {
                return smyCd;
            }
            set
            {
                Set(ref smyCd, value);
            }
        }
        /// <summary>
        /// 购入或卖出代码
        /// </summary>
        string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set
            {
                // The description updates only for non-empty codes, but FnMkTnDstlDrcCdDesc is
                // always announced because it is derived from this code.
                Set(ref fnMkTnDrcCd, value);
                if (!string.IsNullOrEmpty(value))
                {
                    FnMkTnDrcCdDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
                }
                RaisePropertyChanged("FnMkTnDstlDrcCdDesc");
            }
        }
        string fnMkTnDrcCdDesc;
        public string FnMkTnDrcCdDesc
        {
            get { return fnMkTnDrcCdDesc; }
            set { Set(ref fnMkTnDrcCdDesc, value); }
        }
        /// <summary>
        /// Label shown before the direction. QueryDataInfo switches it to the near-end wording for
        /// every product type other than "02".
        /// </summary>
        string fnMkTnDrcFlag = "币种1方向：";
        public string FnMkTnDrcFlag
        {
            get { return fnMkTnDrcFlag; }
            set { Set(ref fnMkTnDrcFlag, value); }
        }
        public string FnMkTnDstlDrcCdDesc
        {
            get
            {
                // Looks up the opposite direction. "01" is looked up as "02", and any other value,
                // including null, is looked up as "01".
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd == "01" ? "02" : "01");
            }
        }
        /// <summary>
        /// Key sent in the detail request. QueryDataInfo does nothing when it is null or empty.
        /// </summary>
        public string FxTnARID { get; set; }
        #region 外币拆借详情
        /// <summary>
        /// 采购价
        /// </summary>
        string purchaseprice = "";
        public string PrchasePrice
        {
            get { return purchaseprice; }
            set { Set(ref purchaseprice, value); }
        }
        /// <summary>
        /// 近端交割日
        /// </summary>
        string proximalSetlDt = "";
        public string ProximalSetlDt
        {
            get { return proximalSetlDt; }
            set { Set(ref proximalSetlDt, value); }
        }
        /// <summary>
        /// 远端交割日
        /// </summary>
        string remoteSetlDt = "";
        public string RemoteSetlDt
        {
            get { return remoteSetlDt; }
            set { Set(ref remoteSetlDt, value); }
        }
        /// <summary>
        /// 额度占用
        /// </summary>
        string quotaOccupation = "";
        public string QuotaOccupation
        {
            // Formatting is applied on every read, while the stored value stays as received from
            // WrntInf.
            get { return MoneyFormatting.FormatMoney(this.quotaOccupation); }
            set { Set(ref quotaOccupation, value); }
        }
        /// <summary>
        /// 保证金占用
        /// </summary>
        string depositOccupation = "";
        public string DepositOccupation
        {
            get { return depositOccupation; }
            set { Set(ref depositOccupation, value); }
        }
        /// <summary>
        /// 保证金账户
        /// </summary>
        string depositAccount = "";
        public string DepositAccount
        {
            get { return depositAccount; }
            set { Set(ref depositAccount, value); }
        }
        /// <summary>
        /// 市值重估
        /// </summary>
        string marketRevaluation = "";
        public string MarketRevaluation
        {
            // Formatted on read, like QuotaOccupation. Data2View fills it from the first WrntInf
            // entry's ValtAmt.
            get { return MoneyFormatting.FormatMoney(this.marketRevaluation); }
            set { Set(ref marketRevaluation, value); }
        }
        /// <summary>
        /// 待交收币种
        /// </summary>
        string pendingDeliveryCcy = "";
        public string PendingDeliveryCcy
        {
            get { return pendingDeliveryCcy; }
            set
            {
                Set(ref pendingDeliveryCcy, value);
                // Keeps the English currency description in step with the code through PairCache.
                PendingDeliveryCcyDes = PairCache.Instance.GetCcycdInfoCcyEnDesc(PendingDeliveryCcy);
            }
        }
        /// <summary>
        /// 待交收币种
        /// </summary>
        string pendingDeliveryCcyDes = "";
        public string PendingDeliveryCcyDes
        {
            get { return pendingDeliveryCcyDes; }
            set { Set(ref pendingDeliveryCcyDes, value); }
        }
        /// <summary>
        /// 待交收余额
        /// </summary>
        string pendingDeliveryBalDes = "";
        public string PendingDeliveryBalDes
        {
            get { return pendingDeliveryBalDes; }
            set { Set(ref pendingDeliveryBalDes, value); }
        }
        /// <summary>
        /// 待交收余额
        /// </summary>
        string pendingDeliveryBal = "";
        public string PendingDeliveryBal
        {
            get { return pendingDeliveryBal; }
            set
            {
                // After the raw value is stored, it is converted to a nullable decimal and passed
                // to GetDecimal2String with arguments 2 and 1 to produce the display text.
                Set(() => PendingDeliveryBal, ref pendingDeliveryBal, value);
                PendingDeliveryBalDes = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(DataConvert.ToNullableDecimal(PendingDeliveryBal), 2, 1);
            }
        }
        /// <summary>
        /// 已展期次数
        /// </summary>
        string exhibitionPeriodNum = "";
        public string ExhibitionPeriodNum
        {
            get { return exhibitionPeriodNum; }
            set { Set(ref exhibitionPeriodNum, value); }
        }
        /// <summary>
        /// 拒绝展期原因代码
        /// </summary>
        string extensionReasons = "";
        public string ExtensionReasons
        {
            get { return extensionReasons; }
            set { Set(ref extensionReasons, value); }
        }
        #endregion

        string swapCstNrEndPrc;
        /// <summary>
        /// 客户外汇交易掉期成本汇率近端价格
        /// </summary>
        public string SwapCstNrEndPrc
        {
            get { return swapCstNrEndPrc; }
            set { Set(ref swapCstNrEndPrc, value); }
        }
        string swapCstDstlPrc;
        /// <summary>
        /// 客户外汇交易掉期成本汇率结算价
        /// </summary>
        public string SwapCstDstlPrc
        {
            get { return swapCstDstlPrc; }
            set { Set(ref swapCstDstlPrc, value); }
        }
        /// <summary>
        /// Shown only when the product type is "03". Both Data2View and QueryDataInfo set it.
        /// </summary>
        System.Windows.Visibility swapCstPrcVisible = System.Windows.Visibility.Collapsed;
        public System.Windows.Visibility SwapCstPrcVisible
        {
            get { return swapCstPrcVisible; }
            set { Set(ref swapCstPrcVisible, value); }
        }
        string frCltFxTnCcy1AccNo;
        /// <summary>
        /// 外汇交易币种1账号(掉期的近端币种账号)
        /// </summary>
        public string FrCltFxTnCcy1AccNo
        {
            get { return frCltFxTnCcy1AccNo; }
            set { Set(ref frCltFxTnCcy1AccNo, value); }
        }
        string frCltFxTnCcy2AccNo;
        /// <summary>
        /// 外汇交易币种2账号(掉期的远端币种账号)
        /// </summary>
        public string FrCltFxTnCcy2AccNo
        {
            get { return frCltFxTnCcy2AccNo; }
            set { Set(ref frCltFxTnCcy2AccNo, value); }
        }
        string frCltFxTnCcy1Amt;
        /// <summary>
        /// 外汇交易币种1金额(掉期的近端币种1金额)
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            // Formatted on read. Data2View assigns the raw value only for product type "03", and
            // SpecialDeal may have set it to null beforehand.
            get { return MoneyFormatting.FormatMoney(this.frCltFxTnCcy1Amt); }
            set { Set(ref frCltFxTnCcy1Amt, value); }
        }
        string frCltFxTnCcy2Amt;
        /// <summary>
        /// 外汇交易币种2金额(掉期的远端)
        /// </summary>
        public string FrCltFxTnCcy2Amt
        {
            get { return MoneyFormatting.FormatMoney(this.frCltFxTnCcy2Amt); }
            set { Set(ref frCltFxTnCcy2Amt, value); }
        }
        #endregion
        #region 方法
        /// <summary>
        /// Calls the base handler first, then triggers the one-time data load.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            if (!isload)
            {
                isload = true;
                QueryDataInfo();
            }
        }
        public void QueryDataInfo()
        {
            // Without an identifier, no request is sent and all properties keep their defaults.
            if (string.IsNullOrEmpty(FxTnARID)) return;
            RequestA0551E512 requestPar = new RequestA0551E512()
            {
                FxTnARID = this.FxTnARID
            };
            ResponseA0551E512 info = null;
            try
            {
                // Any exception from the service is passed to ExManager with a message window, and
                // the method returns before any property changes.
                info = service.GetInquirySheetDetail(requestPar);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "外汇交易查询详情失败", new ExceptonMessageWindow());
                return;
            }
            // Only the first entry of TransactionDetailGroup is displayed. A null response or an
            // empty group leaves the view unchanged.
            if (info != null && info.TransactionDetailGroup != null && info.TransactionDetailGroup.Count > 0)
            {
                Transactiondetail = info.TransactionDetailGroup.First();
                // Set before Data2View, because Data2View's amount, account and visibility choices
                // read FrCltFxTnPDTpCd.
                FrCltFxTnPDTpCd = Transactiondetail.FrCltFxTnPDTpCd;
                Data2View(Transactiondetail);
                // Data2View has just assigned FnMkTnTpCd from the record, so these checks see the
                // loaded value. For "02" with type "00001003", the field is shown only when the
                // pair name contains "CNY". Types other than the two tested leave the visibility
                // as it was.
                if (FrCltFxTnPDTpCd == "02")
                {
                    if (FnMkTnTpCd == "00001000")
                    {
                        FnMkTnTpCdVisibility = System.Windows.Visibility.Visible;
                    }
                    else if (FnMkTnTpCd == "00001003")
                    {
                        FnMkTnTpCdVisibility = Transactiondetail.CcyPairEngShtNm.Contains("CNY") ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                    }
                }
                else if (FrCltFxTnPDTpCd == "03")
                {
                    FnMkTnTpCdVisibility = System.Windows.Visibility.Collapsed;
                }
                // "02" uses the single-direction label; every other product type uses the near-end
                // label.
                FnMkTnDrcFlag = FrCltFxTnPDTpCd == "02" ? "币种1方向：" : "币种1近端方向：";
                SwapCstNrEndPrc = Transactiondetail.FrCltFxTnCstNrEndPrc;
                SwapCstDstlPrc = Transactiondetail.FrCltFxTnCstDstlPrc;
                SwapCstPrcVisible = FrCltFxTnPDTpCd == "03" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Copies one transaction record into the view properties. Its order matters: SpecialDeal
        /// runs before the settlement amounts are read, the raw amounts are chosen before they are
        /// formatted, and the safe and pending-balance section reads properties assigned earlier in
        /// this method.
        /// </summary>
        private void Data2View(TransactionDetail obj)
        {
            FXPrcDetrModCd = obj.FXPrcDetrModCd;
            FrCltFxTnDlFndsCharCd = obj.FrCltFxTnDlFndsCharCd;
            CcyPairEngShtNm = obj.CcyPairEngShtNm;
            FnMktBsnTpCd = obj.FnMktBsnTpCd;
            DstlTxnDdlnCd = obj.DstlTxnDdlnCd;
            FnMkTnTpCd = obj.FnMkTnTpCd;
            CmdtyCcyCd = obj.CmdtyCcyCd;
            ValCcyCd = obj.ValCcyCd;
            FrCltFxTnDslCcy1AccNo = obj.FrCltFxTnDslCcy1AccNo;
            FrCltFxTnDslCcy2AccNo = obj.FrCltFxTnDslCcy2AccNo;
            // May replace the record's non-positive amounts with null, so the assignments below
            // see the adjusted values.
            SpecialDeal(obj);
            // For product type "02" with a purpose code in Delivery_TradingPurposeCdList, the
            // plain amounts are shown instead of the settlement amounts. For example, a "02"
            // record whose purpose code is not in the list shows FrCltFxTnCcy1DstlAmt.
            FrCltFxTnCcy1DstlAmt = FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(obj.TxnPpsCd) ? obj.FrCltFxTnCcy1Amt : obj.FrCltFxTnCcy1DstlAmt;
            FrCltFxTnCcy2DstlAmt = FrCltFxTnPDTpCd == "02" && Constants.Delivery_TradingPurposeCdList.Contains(obj.TxnPpsCd) ? obj.FrCltFxTnCcy2Amt : obj.FrCltFxTnCcy2DstlAmt;
            if (FrCltFxTnPDTpCd == "03")
            {
                FrCltFxTnCcy1AccNo = obj.FrCltFxTnCcy1AccNo;
                FrCltFxTnCcy2AccNo = obj.FrCltFxTnCcy2AccNo;
                FrCltFxTnCcy1Amt = obj.FrCltFxTnCcy1Amt;
                FrCltFxTnCcy2Amt = obj.FrCltFxTnCcy2Amt;
            }
            // Formatted with "N2" after the source amounts are chosen. An amount that SpecialDeal
            // set to null comes from the extension's handling of null.
            FrCltFxTnCcy1DstlAmtDesc = FrCltFxTnCcy1DstlAmt.ToNumberStrFormat("N2");
            FrCltFxTnCcy2DstlAmtDesc = FrCltFxTnCcy2DstlAmt.ToNumberStrFormat("N2");
            FrCltFxTnPcsgStCd = obj.FrCltFxTnPcsgStCd;
            // Status "091034" is shown as "091032". The setter runs twice, and the second lookup
            // sets the description to that of "091032".
            if (FrCltFxTnPcsgStCd == "091034")
                FrCltFxTnPcsgStCd = "091032";
            TxnDt = obj.TxnDt.ParseExactValueToStr();
            TxnPpsCd = obj.TxnPpsCd;
            ChnlLrgClssCd = obj.ChnlLrgClssCd;
            // The channel description combines the channel code with its large class through the
            // shared helper. The auto-property raises no change, so it is raised here.
            ChnlTpCdDesc = ForeignHelper.ForeignHelper.Instance.GetEX3732(obj.ChnlTpCd, obj.ChnlLrgClssCd);
            // ChnlTpCdDesc is an auto-property without notification, so the change is raised by
            // hand.
            RaisePropertyChanged("ChnlTpCdDesc");
            FrCltFxTnCstDstlPrc = obj.FrCltFxTnCstDstlPrc;
            FrCltFxTnCstNrEndPrc = obj.FrCltFxTnCstNrEndPrc;
            FnMkTnDrcCd = obj.FnMkTnDrcCd;
            PrchasePrice = obj.LtstMDlPrc;
            RemoteSetlDt = obj.DstlDlvDt.ParseExactValueToStr();
            ProximalSetlDt = obj.NrEndDlvDt.ParseExactValueToStr();
            SetlDt = obj.SetlDt.ParseExactValueToStr();
            FxFwdTxnModCd = obj.FxFwdTxnModCd;
            #region 额度占用
            //额度占用
            if (obj.WrntInf != null && obj.WrntInf.Count > 0)
            {
                if (obj.WrntInf[0].LmtInf != null && obj.WrntInf[0].LmtInf.Count > 0)
                {
                    QuotaOccupation = obj.WrntInf[0].LmtInf[0].FnMktOcpLmt;
                }
                //保证金占用
                if (obj.WrntInf[0].PlgDtlInf != null && obj.WrntInf[0].PlgDtlInf.Count > 0)
                {
                    // Sums AfCvQlfdFncPlgAmt over every pledge entry; for example, "100" and
                    // "250.5" give 350.5, which is then formatted.
                    var total = 0M;
                    foreach (var one in obj.WrntInf[0].PlgDtlInf)
                    {
                        total += one.AfCvQlfdFncPlgAmt.Object2Decimal();
                    }
                    DepositOccupation = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(total, 2, 1).ToString();
                }
                MarketRevaluation = obj.WrntInf[0].ValtAmt;
            }
            #endregion
            #region 外币拆借金融市场交易信息
            ExhibitionPeriodNum = obj.FxTnExnCnt;
            // Replaces the earlier PrchasePrice assignment. Purpose codes in
            // Delivery_TradingPurposeCdList use the near-end cost price; all others use the
            // settlement cost price.
            PrchasePrice = Constants.Delivery_TradingPurposeCdList.Contains(obj.TxnPpsCd) ?  obj.FrCltFxTnCstNrEndPrc : obj.FrCltFxTnCstDstlPrc;
            #endregion
            #region 国收信息
            //Safe           
            if (CcyPairEngShtNm.Contains("CNY"))
            {
                RMBAccount = FrCltFxTnDslCcy2AccNo;
                ForeignAccount = FrCltFxTnDslCcy1AccNo;
                RMBAmt = FrCltFxTnCcy2DstlAmt.ToNumberStrFormat("N2");
                ForeignAmt = FrCltFxTnCcy1DstlAmt.ToNumberStrFormat("N2");
                RmbCcyCd = ValCcyCd;
                ForeignCcyCd = CmdtyCcyCd;
                // The first field shows the subject and object codes concatenated; the second
                // shows the object code alone.
                StatCdNmSbjCharCd = obj.StatCdNmSbjCharCd + obj.StatCdNmSBdyCharCd;
                StatCdNmSBdyCharCd = obj.StatCdNmSBdyCharCd;
                SAFETxnID = obj.SAFETxnID;
                SAFEExStUseCd = obj.SAFEExStUseCd;
                ExStDtlUseDsc = obj.ExStDtlUseDsc;
                SAFEBtchPtsIDDsc = obj.SAFEBtchPtsIDDsc;
                Rmrk = obj.Rmrk;
                SmyCd = obj.SmyCd;//应答码
                // For example, with CmdtyCcyCd "156" and ValCcyCd "840", the pending currency
                // becomes "840"; with any other commodity code, the commodity code is used.
                PendingDeliveryCcy = CmdtyCcyCd == "156" ? ValCcyCd : CmdtyCcyCd;
            }
            else
            {
                // Pairs without "CNY" compare the commodity code with "840" instead, and otherwise
                // follow the same selection rule.
                PendingDeliveryCcy = CmdtyCcyCd == "840" ? ValCcyCd : CmdtyCcyCd;
            }
            // If the deposit currency matches the pending currency, the deposit-side surplus is
            // shown; otherwise the draw-side surplus is shown. Both values are read from
            // Transactiondetail.
            if (obj.FrCltFxTnDstlDepCcyCd == PendingDeliveryCcy)
            {
                PendingDeliveryBal = Transactiondetail.SrplsDepAmt;
            }
            else
            {
                PendingDeliveryBal = Transactiondetail.SrplsDrwAmt;
            }
            #endregion
            // Copies the cost prices into the swap fields and sets their visibility from the
            // product type, as QueryDataInfo also does afterwards.
            SwapCstNrEndPrc = Transactiondetail.FrCltFxTnCstNrEndPrc;
            SwapCstDstlPrc = Transactiondetail.FrCltFxTnCstDstlPrc;
            SwapCstPrcVisible = FrCltFxTnPDTpCd == "03" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 非CNY时，账号和金额默认按照人民币方向对应
        /// </summary>
        public void SetAccountRMBandForeign()
        {
            // When the commodity code is "156" or "A04", the ccy1 and ccy2 settlement accounts and
            // amounts swap places. The commodity code becomes RmbCcyCd and the valuation code
            // becomes ForeignCcyCd.
            if (CmdtyCcyCd == "156" || CmdtyCcyCd == "A04")
            {
                string accNo1 = FrCltFxTnDslCcy1AccNo;
                string dstlAmt1 = FrCltFxTnCcy1DstlAmt;
                FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy2AccNo;
                FrCltFxTnDslCcy2AccNo = accNo1;
                FrCltFxTnCcy1DstlAmt = FrCltFxTnCcy2DstlAmt;
                FrCltFxTnCcy2DstlAmt = dstlAmt1;
                RmbCcyCd = CmdtyCcyCd;
                ForeignCcyCd = ValCcyCd;
            }
            else if (ValCcyCd == "156" || ValCcyCd == "A04")
            {
                // In this branch, accounts and amounts stay in their current slots; only the two
                // currency codes are assigned. If neither code matches, nothing changes.
                FrCltFxTnDslCcy2AccNo = FrCltFxTnDslCcy2AccNo;
                FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy1AccNo;
                FrCltFxTnCcy2DstlAmt = FrCltFxTnCcy2DstlAmt;
                FrCltFxTnCcy1DstlAmt = FrCltFxTnCcy1DstlAmt;
                RmbCcyCd = ValCcyCd;
                ForeignCcyCd = CmdtyCcyCd;
            }
        }
        /// <summary>
        /// Modifies the record in place before Data2View reads it, and acts only for status
        /// "091032" or "091012".
        /// </summary>
        private void SpecialDeal(TransactionDetail obj)
        {
            if (obj.FrCltFxTnPcsgStCd == "091032" || obj.FrCltFxTnPcsgStCd == "091012")//查询成交信息，如果状态是已取消，则只取第一币种金额和第二币种金额，其他金额要隐藏
            {
                // Keeps an amount only when it parses to a value greater than zero. For example,
                // "0" or an unparsable value becomes null, while "1500.5" is kept.
                obj.FrCltFxTnCcy1Amt = obj.FrCltFxTnCcy1Amt.ToNullableDecimal() > 0 ? obj.FrCltFxTnCcy1Amt : null;
                obj.FrCltFxTnCcy2Amt = obj.FrCltFxTnCcy2Amt.ToNullableDecimal() > 0 ? obj.FrCltFxTnCcy2Amt : null;
                obj.FrCltFxTnCcy1DstlAmt = obj.FrCltFxTnCcy1DstlAmt.ToNullableDecimal() > 0 ? obj.FrCltFxTnCcy1DstlAmt : null;
                obj.FrCltFxTnCcy2DstlAmt = obj.FrCltFxTnCcy2DstlAmt.ToNullableDecimal() > 0 ? obj.FrCltFxTnCcy2DstlAmt : null;
            }
        }
        #endregion
    }
}
