/*
 * Backs a detail screen for one inquiry transaction, identified by FxTnARID. When the view loads,
 * ViewLoaded makes sure a service exists and runs PageLoad once. PageLoad sends an A0551E512
 * request and passes the first returned TransactionDetail to LoadPropertie, which copies it into
 * bindable properties. Raw codes sit in backing fields, and the matching Desc properties translate
 * them at read time through ParamHandler or PairCache, falling back to the raw code. For one
 * transaction type value, the two settlement legs are split into RMB and foreign columns and the
 * columns widen. InquiryCmd opens a price-confirm dialog and closes this window with a true result
 * only when that dialog confirms.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Each constructor sets FlowType and SubFlowType, which tag this model as the "Detail" step of
    /// the MarketPriceInquiry flow; Set, Title, Window and SafeLoadOperation come from
    /// BaseViewModel.
    /// </summary>
    public class MarketPriceInquiryDetailViewModel : BaseViewModel
    {
        #region Property
        /// <summary>
        /// Guards PageLoad so that a second ViewLoaded does not query again; it is set to true
        /// before PageLoad runs, so a load that failed is not retried on a later ViewLoaded.
        /// </summary>
        private bool isload = false;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            // Read from the current environment user on every access and never raises a change, so
            // a binding shows whatever the user object holds at the time it reads.
            get { return Allemex.Common.Env.Environments.Instance.CurUser.EntpOprNm; }
        }

        /// <summary>
        /// zh-CN culture with user overrides enabled; it is used only as the format provider for
        /// the exact "yyyyMMdd" parsing in the SetlDt and TxnDt getters.
        /// </summary>
        public System.IFormatProvider ifp = new CultureInfo("zh-CN", true);

        /// <summary>
        /// Starts at "1"; only the constructor that takes a bool changes it, to "2", and only when
        /// that bool is false.
        /// </summary>
        private string ispage = "1";
        /// <summary>
        /// 是否是待询价页面跳转过来的；1：是；2：不是
        /// </summary>
        public string IsPage
        {
            get { return ispage; }
            set { Set<string>(() => IsPage, ref ispage, value); }
        }

        /// <summary>
        /// Both widths start at 67; LoadPropertie sets 84 and 132 for one transaction type and 67
        /// for the other, and leaves them unchanged for any other type.
        /// </summary>
        public double ColWidthFst
        {
            get { return _colwidthfst; }
            set
            {
                Set<double>(() => ColWidthFst, ref _colwidthfst, value);
            }
        }
        private double _colwidthfst = 67.0;

        public double ColWidthTrd
        {
            get { return _colwidthtrd; }
            set
            {
                Set<double>(() => ColWidthTrd, ref _colwidthtrd, value);
            }
        }
        private double _colwidthtrd = 67.0;

        /// <summary>
        /// fxtnid
        /// </summary>
        public string FxTnARID { get; set; }

        /// <summary>
        /// Setting the code raises no change for FXPrcDetrModCdDesc; that text only refreshes
        /// through the RaisePropertyChanged(string.Empty) at the end of LoadPropertie.
        /// </summary>
        public string FXPrcDetrModCd
        {
            get
            { return _fxprcdetrmodcd; }
            set
            {
                Set<string>(() => FXPrcDetrModCd, ref _fxprcdetrmodcd, value);
            }
        }

        public string FXPrcDetrModCdDesc
        {
            // Looks up the display name in the parameter table under the given key and this code;
            // a null or empty name falls back to the raw code, so an unmapped code shows as
            // itself.
            get
            {
                string desc = string.Empty;
                desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, FXPrcDetrModCd);
                if (string.IsNullOrEmpty(desc))
                {
                    desc = FXPrcDetrModCd;
                }
                return desc;
            }
        }
        private string _fxprcdetrmodcd;

        /// <summary>
        /// fr的状态码
        /// </summary>
        public string FrCltFxTnPcsgStCd
        {
            // LoadPropertie may replace the loaded status with another value before display, so
            // this can differ from the status in the response.
            get { return _frcltfxtnpcsgstcd; }
            set
            {
                Set<string>(() => FrCltFxTnPcsgStCd, ref _frcltfxtnpcsgstcd, value);
            }
        }
        public string FrCltFxTnPcsgStCdDesc //交易状态
        {
            get
            {
                string desc = string.Empty;
                desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnPcsgStCd, FrCltFxTnPcsgStCd);
                if (string.IsNullOrEmpty(desc))
                {
                    desc = FrCltFxTnPcsgStCd;
                }
                return desc;
            }
        }
        private string _frcltfxtnpcsgstcd;

        /// <summary>
        /// 即期的汇率值
        /// </summary>
        public string entrstprc;
        public string EntrstPrc
        {
            get { return entrstprc; }
            set
            {
                Set<string>(() => EntrstPrc, ref entrstprc, value);
            }
        }

        /// <summary>
        /// 交易处理方式代码 20150525增加
        /// </summary>
        public string TxnPpsCd
        {
            get { return _txnppscd; }
            set
            {
                Set<string>(() => TxnPpsCd, ref _txnppscd, value);
            }
        }
        public string TxnPpsCdDesc
        {
            // The fixed label is returned only when the code is null or empty; any non-empty code
            // gives an empty string, with no parameter lookup.
            get
            {
                string desc = string.Empty;
                if (string.IsNullOrEmpty(_txnppscd))
                {
                    desc = "新签交易";
                }
                return desc;
            }
        }
        private string _txnppscd;

        /// <summary>
        /// 渠道大类
        /// </summary>
        public string ChnlLrgClssCd
        {
            get { return chnllrgclsscd; }
            set
            {
                Set<string>(() => ChnlLrgClssCd, ref chnllrgclsscd, value);
                // The description depends on this code, so it is raised here as well, and a bound
                // label follows any later change to the code.
                RaisePropertyChanged("ChnlLrgClssCdDesc");
            }
        }
        public string ChnlLrgClssCdDesc
        {
            get
            {
                string desc = string.Empty;
                // An empty code returns an empty string without a lookup; the other Desc
                // properties in this class call ParamHandler even for an empty code.
                if (!string.IsNullOrEmpty(ChnlLrgClssCd))
                {
                    desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyChnlLrgClssCd, ChnlLrgClssCd);
                    if (string.IsNullOrEmpty(desc))
                    {
                        desc = ChnlLrgClssCd;
                    }
                }
                return desc;
            }
        }
        private string chnllrgclsscd;

        /// <summary>
        /// 渠道类型码
        /// </summary>
        public string ChnlTpCd
        {
            get { return chnltpcd; }
            set
            {
                Set<string>(() => ChnlTpCd, ref chnltpcd, value);
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification; LoadPropertie fills it from a
        /// ForeignHelper lookup, and the final refresh there updates the binding.
        /// </summary>
        public string ChnlTpCdDesc
        {
            get;
            set;
        }
        /// <summary>
        /// Starts as an empty string rather than null; nothing in this class assigns it, because
        /// LoadPropertie builds the channel description straight from the detail.
        /// </summary>
        private string chnltpcd = string.Empty;

        /// <summary>
        /// 交易成本(CST)
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            get { return _frcltfxtncstdstlprc; }
            set
            {
                Set<string>(() => FrCltFxTnCstDstlPrc, ref _frcltfxtncstdstlprc, value);
            }
        }
        private string _frcltfxtncstdstlprc;

        /// <summary>
        /// 处理方式代码
        /// </summary>
        public string FrCltFxTnDlFndsCharCd
        {
            get { return _frcltfxtndlfndscharcd; }
            set
            {
                Set<string>(() => FrCltFxTnDlFndsCharCd, ref _frcltfxtndlfndscharcd, value);
            }
        }
        public string FrCltFxTnDlFndsCharCdDesc
        {
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnDlFndsCharCd, FrCltFxTnDlFndsCharCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = FrCltFxTnDlFndsCharCd;
                }
                return result;
            }
        }
        private string _frcltfxtndlfndscharcd;

        /// <summary>
        /// 资金性质代码
        /// </summary>
        public string FrCltFxTnFndsCharCd
        {
            get { return _frcltfxtnfndscharcd; }
            set
            {
                Set<string>(() => FrCltFxTnFndsCharCd, ref _frcltfxtnfndscharcd, value);
            }
        }
        public string FrCltFxTnFndsCharCdDesc
        {
            get
            {
                string result = string.Empty;
                // Looked up under a literal key instead of a ParamKeys constant; the null-or-empty
                // fallback to the raw code is the same as in the other Desc properties.
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", FrCltFxTnFndsCharCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = FrCltFxTnFndsCharCd;
                }
                return result;
            }
        }
        private string _frcltfxtnfndscharcd;

        /// <summary>
        /// 货币对英文简称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get { return _ccypairengshtnm; }
            set
            {
                Set<string>(() => CcyPairEngShtNm, ref _ccypairengshtnm, value);
            }
        }
        private string _ccypairengshtnm;

        /// <summary>
        /// 外汇市场业务种类代码
        /// </summary>
        public string FnMktBsnTpCd
        {
            get { return _fnmktbsntpcd; }
            set
            {
                Set<string>(() => FnMktBsnTpCd, ref _fnmktbsntpcd, value);
                // Raises FnMktBsnTpCdDesc together with the code so the translated text stays in
                // step with later changes.
                RaisePropertyChanged("FnMktBsnTpCdDesc");
            }
        }
        public string FnMktBsnTpCdDesc
        {
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = FnMktBsnTpCd;
                }
                return result;
            }
        }
        private string _fnmktbsntpcd;

        /// <summary>
        /// 交易交割期限代码
        /// </summary>
        public string DstlTxnDdlnCd
        {
            // The getter returns the translated name, not the stored code. Code that needs the raw
            // value must read _dstltxnddlncd, while Set still compares new values against that raw
            // field.
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, _dstltxnddlncd);
                if (string.IsNullOrEmpty(result))
                {
                    result = _dstltxnddlncd;
                }
                return result;
            }
            set
            {
                Set<string>(() => DstlTxnDdlnCd, ref _dstltxnddlncd, value);
            }
        }
        private string _dstltxnddlncd;

        /// <summary>
        /// 结算日期
        /// </summary>
        public string SetlDt
        {
            // Parses the stored eight-digit yyyyMMdd text and returns it in the current culture's
            // short date form. Empty text, or text such as "abc" that fails the exact parse, gives
            // an empty string rather than the raw value.
            get
            {
                string result = string.Empty;
                if (!string.IsNullOrEmpty(_setldt))
                {
                    DateTime datetime = DateTime.MinValue;
                    if (DateTime.TryParseExact(_setldt, "yyyyMMdd", ifp, System.Globalization.DateTimeStyles.None, out datetime))
                    {
                        result = datetime.ToShortDateString();
                    }
                }
                return result;
            }
            set
            {
                // Set stores the raw yyyyMMdd text that the getter reformats, so reading the
                // property back never returns what was written.
                Set<string>(() => SetlDt, ref _setldt, value);
            }
        }
        private string _setldt;

        /// <summary>
        /// 交易时间
        /// </summary>
        public string TxnDt
        {
            // Uses the same exact yyyyMMdd parse as SetlDt, so an unparseable transaction date is
            // shown as blank.
            get
            {
                string result = string.Empty;
                if (!string.IsNullOrEmpty(_txndt))
                {
                    DateTime datetime = DateTime.MinValue;
                    if (DateTime.TryParseExact(_txndt, "yyyyMMdd", ifp, System.Globalization.DateTimeStyles.None, out datetime))
                    {
                        result = datetime.ToShortDateString();
                    }
                }
                return result;

            }
            set
            {
                Set<string>(() => TxnDt, ref _txndt, value);
            }
        }
        private string _txndt;

        /// <summary>
        /// 外汇市场交易种类代码
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return _fnmktntpcd; }
            set
            {
                Set<string>(() => FnMkTnTpCd, ref _fnmktntpcd, value);
            }
        }
        /// <summary>
        /// The default equals the value matched by the else-if branch in LoadPropertie; it is
        /// overwritten when the detail loads.
        /// </summary>
        private string _fnmktntpcd = "00000999";

        /// <summary>
        /// 人民币账号
        /// </summary>
        public string RMBAccount
        {
            get { return _rmbaccount; }
            set
            {
                Set<string>(() => RMBAccount, ref _rmbaccount, value);
            }
        }
        private string _rmbaccount;

        /// <summary>
        /// 外币账户
        /// </summary>
        public string ForeignAccount
        {
            get { return _foreignaccount; }
            set
            {
                Set<string>(() => ForeignAccount, ref _foreignaccount, value);
            }
        }
        private string _foreignaccount;

        /// <summary>
        /// 人民币金额
        /// </summary>
        public string RMBAmt
        {
            get { return _rmbamt; }
            set
            {
                Set<string>(() => RMBAmt, ref _rmbamt, value);
            }
        }
        private string _rmbamt;

        /// <summary>
        /// 外币金额
        /// </summary>
        public string ForeignAmt
        {
            get { return _foreignamt; }
            set
            {
                Set<string>(() => ForeignAmt, ref _foreignamt, value);
            }
        }
        private string _foreignamt;


        /// <summary>
        /// 外币币种
        /// </summary>
        public string ForeignCcyCd
        {
            get { return _foreignccycd; }
            set
            {
                Set<string>(() => ForeignCcyCd, ref _foreignccycd, value);
            }
        }
        public string ForeignCcyCdDesc
        {
            get
            {
                // Resolves the currency code to its English description through PairCache; nothing
                // raises a change for it, so it updates only through LoadPropertie's full refresh.
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ForeignCcyCd, false);
            }
        }
        private string _foreignccycd;

        /// <summary>
        /// 人民币币种
        /// </summary>
        public string RmbCcyCd
        {
            get { return _rmbccycd; }
            set
            {
                Set<string>(() => RmbCcyCd, ref _rmbccycd, value);
            }
        }
        public string RmbCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(RmbCcyCd, false);
            }
        }
        private string _rmbccycd;

        /// <summary>
        /// 交易商币种
        /// </summary>
        public string CmdtyCcyCd
        {
            get { return _cmdtyccycd; }
            set
            {
                Set<string>(() => CmdtyCcyCd, ref _cmdtyccycd, value);
            }
        }
        public string CmdtyCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(CmdtyCcyCd, false);
            }
        }
        private string _cmdtyccycd;

        /// <summary>
        /// 计价币种
        /// </summary>
        public string ValCcyCd
        {
            get { return _valccycd; }
            set
            {
                Set<string>(() => ValCcyCd, ref _valccycd, value);
            }
        }
        public string ValCcyCdDesc
        {
            get
            {
                return PairCache.Instance.GetCcycdInfoCcyEnDesc(ValCcyCd, false);
            }
        }
        private string _valccycd;

        /// <summary>
        /// 本方结算币种1结算账户
        /// </summary>
        public string FrCltFxTnDslCcy1AccNo
        {
            get { return _frcltfxtndslccy1accno; }
            set
            {
                Set<string>(() => FrCltFxTnDslCcy1AccNo, ref _frcltfxtndslccy1accno, value);
            }
        }
        /// <summary>
        /// Holds the leg-1 account as loaded; SetAccountRMBandForeign copies it into RMBAccount or
        /// ForeignAccount depending on which currency is treated as RMB.
        /// </summary>
        private string _frcltfxtndslccy1accno;

        /// <summary>
        /// 结算币种2结算账户
        /// </summary>
        public string FrCltFxTnDslCcy2AccNo
        {
            get { return _frcltfxtndslccy2accno; }
            set
            {
                Set<string>(() => FrCltFxTnDslCcy2AccNo, ref _frcltfxtndslccy2accno, value);
            }
        }
        private string _frcltfxtndslccy2accno;

        /// <summary>
        /// 结算币种1金额
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            get { return _frcltfxtnccy1dstlamt; }
            set
            {
                Set<string>(() => FrCltFxTnCcy1DstlAmt, ref _frcltfxtnccy1dstlamt, value);
            }
        }
        /// <summary>
        /// Leg amounts are kept as strings exactly as the response gives them; no number parsing or
        /// formatting is done here.
        /// </summary>
        private string _frcltfxtnccy1dstlamt;

        /// <summary>
        /// 结算币种2金额
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            get { return _frcltfxtnccy2dstlamt; }
            set
            {
                Set<string>(() => FrCltFxTnCcy2DstlAmt, ref _frcltfxtnccy2dstlamt, value);
            }
        }
        private string _frcltfxtnccy2dstlamt;


        /// <summary>
        /// 交易情形代码-主体字符
        /// </summary>
        public string StatCdNmSbjCharCd
        {
            get { return _statcdnmsbjcharcd; }
            set
            {
                Set<string>(() => StatCdNmSbjCharCd, ref _statcdnmsbjcharcd, value);
            }
        }
        public string _statcdnmsbjcharcd;

        /// <summary>
        /// 交易情形代码-附体字符
        /// </summary>
        public string StatCdNmSBdyCharCd
        {
            get { return _statcdnmsbdycharcd; }
            set
            {
                Set<string>(() => StatCdNmSBdyCharCd, ref _statcdnmsbdycharcd, value);
            }
        }
        private string _statcdnmsbdycharcd;

        /// <summary>
        /// SAFE交易ID
        /// </summary>
        public string SAFETxnID
        {
            get { return _safetxnid; }
            set
            {
                Set<string>(() => SAFETxnID, ref _safetxnid, value);
            }
        }
        private string _safetxnid;

        /// <summary>
        /// 外汇局使用码
        /// </summary>
        public string SAFEExStUseCd
        {
            get { return _safeexstusecd; }
            set
            {
                Set<string>(() => SAFEExStUseCd, ref _safeexstusecd, value);
            }
        }
        public string SAFEExStUseCdDesc
        {
            get
            {
                string desc = string.Empty;
                desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", SAFEExStUseCd);
                if (string.IsNullOrEmpty(desc))
                {
                    desc = SAFEExStUseCd;
                }
                return desc;
            }
        }
        private string _safeexstusecd;

        /// <summary>
        /// 外汇局使用码详细描述
        /// </summary>
        public string ExStDtlUseDsc
        {
            get { return _exstdtlusedsc; }
            set
            {
                Set<string>(() => ExStDtlUseDsc, ref _exstdtlusedsc, value);
            }
        }
        private string _exstdtlusedsc;

        /// <summary>
        /// SAFE批量交易ID描述
        /// </summary>
        public string SAFEBtchPtsIDDsc
        {
            get { return _safebtchptsiddsc; }
            set
            {
                Set<string>(() => SAFEBtchPtsIDDsc, ref _safebtchptsiddsc, value);
            }
        }
        private string _safebtchptsiddsc;

        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk
        {
            get { return _rmrk; }
            set
            {
                Set<string>(() => Rmrk, ref _rmrk, value);
            }
        }
        private string _rmrk;

        /// <summary>
        /// 摘要代码
        /// </summary>
        public string SmyCd
        {
            get { return _smycd; }
            set
            {
                Set<string>(() => SmyCd, ref _smycd, value);
            }
        }
        private string _smycd;

        /// <summary>
        /// 客户交易ID
        /// </summary>
        public string TxnTrID
        {
            get { return _txntrid; }
            set
            {
                Set<string>(() => TxnTrID, ref _txntrid, value);
            }
        }
        private string _txntrid;

        /// <summary>
        /// 客户复核人ID
        /// </summary>
        public string RvwTrID
        {
            get { return _rvwtrid; }
            set
            {
                Set<string>(() => RvwTrID, ref _rvwtrid, value);
            }
        }
        private string _rvwtrid;

        /// <summary>
        /// 我行授权人ID
        /// </summary>
        public string AhnTrID
        {
            get { return _ahntrid; }
            set
            {
                Set<string>(() => AhnTrID, ref _ahntrid, value);
            }
        }
        private string _ahntrid;

        /// <summary>
        /// 外汇市场交易方向代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return _fnmktndrccd; }
            set
            {
                Set<string>(() => FnMkTnDrcCd, ref _fnmktndrccd, value);
                RaisePropertyChanged("FnMkTnDrcCdDesc");
            }
        }
        public string FnMkTnDrcCdDesc
        {
            get
            {
                string result = string.Empty;
                result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
                if (string.IsNullOrEmpty(result))
                {
                    result = FnMkTnDrcCd;
                }
                return result;
            }
        }
        private string _fnmktndrccd;

        /// <summary>
        /// 外币对产品类型代码
        /// </summary>
        private string FrCltFxTnPDTpCd;

        /// <summary>
        /// 近端交割日
        /// </summary>
        private string NrEndDlvDt;

        /// <summary>
        /// 远端交割日
        /// </summary>
        private string DstlDlvDt;

        /// <summary>
        /// Starts as a placeholder string; the setter falls back to the same placeholder for text
        /// that is not a number.
        /// </summary>
        private string _price = "_ _ _ _";
        public string Price
        {
            get { return _price; }
            set
            {
                // A null value, or one equal to the stored text, leaves _price alone. Numeric text
                // is normalized through double, so "6.50" is stored as "6.5". Any other text
                // resets the placeholder.
                if (value != _price && value != null)
                {
                    double priceTemp = 0;
                    if (double.TryParse(value, out priceTemp))
                    {
                        _price = priceTemp.ToString();
                    }
                    else
                    {
                        _price = "_ _ _ _";
                    }
                }
                // Raised on every set, including null or unchanged values, so bindings re-read
                // Price even when nothing changed.
                RaisePropertyChanged<string>(() => Price);
            }
        }
        #endregion

        /// <summary>
        /// Leaves FxTnARID null, so PageLoad would send a request with no transaction ID unless the
        /// ID is assigned before the view loads.
        /// </summary>
        public MarketPriceInquiryDetailViewModel()
        {
            FlowType = FlowType.MarketPriceInquiry;
            SubFlowType = "Detail";
        }

        public MarketPriceInquiryDetailViewModel(string fxTnARID)
        {
            FlowType = FlowType.MarketPriceInquiry;
            SubFlowType = "Detail";
            this.FxTnARID = fxTnARID;
        }

        /// <summary>
        /// Passing true keeps IsPage at its default "1"; only false changes it to "2".
        /// </summary>
        public MarketPriceInquiryDetailViewModel(string fxTnARID, bool ispage)
        {
            FlowType = FlowType.MarketPriceInquiry;
            SubFlowType = "Detail";
            this.FxTnARID = fxTnARID;
            if (!(ispage))
            {
                IsPage = "2";
            }
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The title is set on every ViewLoaded, before the one-time data load.
            base.Title = "详细信息-待询价交易";

            // A service already placed in the public field before load is kept; otherwise a
            // ForeignExChangeBllService is created here, before PageLoad needs it.
            if (service == null)
            {
                service = new ForeignExChangeBllService();
            }

            SafeLoadOperation(() =>
            {
                if (!isload)
                {
                    isload = true;
                    PageLoad();
                }
            });
        }

        /// <summary>
        /// Public and assigned in ViewLoaded when still null; PageLoad calls it without a null
        /// check, so it must be set before PageLoad is called directly.
        /// </summary>
        public IForeignExChangeBllService service;

        /// <summary>
        /// 刷新界面数据
        /// </summary>
        public void PageLoad()
        {
            // The request carries only the transaction ID held in FxTnARID.
            Allemex.Communication.VO.P8.A0551E512.RequestA0551E512 order = new Allemex.Communication.VO.P8.A0551E512.RequestA0551E512();
            order.FxTnARID = FxTnARID;

            Allemex.Communication.VO.P8.A0551E512.ResponseA0551E512 data = new // 最后返回的业务交易数据
               Allemex.Communication.VO.P8.A0551E512.ResponseA0551E512();
            // If the service throws, the exception is handed to ExManager with the A0551E512 label
            // and a message window, and the method returns with every property unchanged.
            try
            {
                data = service.GetInquirySheetDetail(order);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E512", new ExceptonMessageWindow());
                return;
            }
            // A null response, or one with a null or empty group, loads nothing and shows no
            // message; when there are several details, only the first is used.
            if (data != null && data.TransactionDetailGroup != null && data.TransactionDetailGroup.Count > 0)
            {
                TransactionDetail detail = data.TransactionDetailGroup.First();
                LoadPropertie(detail);
            }
        }

        /// <summary>
        /// 将查询的结果加载到属性上
        /// </summary>
        /// <param name="detail"></param>
        private void LoadPropertie(Allemex.Communication.VO.P8.A0551E512.TransactionDetail detail)
        {
            // The order of assignments matters. CmdtyCcyCd, ValCcyCd and both leg accounts and
            // amounts must be set before SetAccountRMBandForeign runs, and FnMkTnTpCd must be set
            // before the type branch below, because both read these properties.
            this.FXPrcDetrModCd = detail.FXPrcDetrModCd;
            this.FrCltFxTnDlFndsCharCd = detail.FrCltFxTnDlFndsCharCd;
            this.FrCltFxTnFndsCharCd = detail.FrCltFxTnFndsCharCd;
            this.CcyPairEngShtNm = detail.CcyPairEngShtNm;
            this.FnMktBsnTpCd = detail.FnMktBsnTpCd;//外汇市场业务种类代码
            this.DstlTxnDdlnCd = detail.DstlTxnDdlnCd;//交易交割期限代码
            this.SetlDt = detail.SetlDt;//结算日期
            this.FnMkTnTpCd = detail.FnMkTnTpCd;
            this.CmdtyCcyCd = detail.CmdtyCcyCd;//交易商币种
            this.ValCcyCd = detail.ValCcyCd;//计价币种
            this.FrCltFxTnDslCcy1AccNo = detail.FrCltFxTnDslCcy1AccNo;//本方结算币种1结算账户
            this.FrCltFxTnDslCcy2AccNo = detail.FrCltFxTnDslCcy2AccNo;//结算币种2结算账户
            this.FrCltFxTnCcy1DstlAmt = detail.FrCltFxTnCcy1DstlAmt;//结算币种1金额
            this.FrCltFxTnCcy2DstlAmt = detail.FrCltFxTnCcy2DstlAmt;//结算币种2金额
            this.FrCltFxTnPcsgStCd = detail.FrCltFxTnPcsgStCd;//交易状态描述
            // One loaded status value is replaced by another before display, so
            // FrCltFxTnPcsgStCdDesc shows the name of the replacement code.
            if (FrCltFxTnPcsgStCd == "091034") //内部办理完毕
            {
                this.FrCltFxTnPcsgStCd = "091032";
            }
            this.TxnTrID = detail.TxnTrID;//客户交易ID
            this.RvwTrID = detail.RvwTrID;//客户复核人ID
            this.AhnTrID = detail.AhnTrID;//我行授权人ID
            this.TxnDt = detail.TxnDt;//交易日期
            this.TxnPpsCd = detail.TxnPpsCd;//交易处理方式代码
            this.ChnlLrgClssCd = detail.ChnlLrgClssCd;//客户渠道大类，
            // Built from the raw codes in the detail, not from the ChnlTpCd property, which this
            // method never sets.
            this.ChnlTpCdDesc = ForeignHelper.ForeignHelper.Instance.GetEX3732(detail.ChnlTpCd, detail.ChnlLrgClssCd);//我发起的询价的渠道类型描述PO服务没有该组号
            this.FrCltFxTnCstDstlPrc = detail.FrCltFxTnCstDstlPrc;//报价方报价
            this.FnMkTnDrcCd = detail.FnMkTnDrcCd;//交易方向
            this.FrCltFxTnPDTpCd = detail.FrCltFxTnPDTpCd;
            this.NrEndDlvDt = detail.NrEndDlvDt;
            this.DstlDlvDt = detail.DstlDlvDt;
            // Only these two type values are handled. The first widens the columns, splits the
            // legs into RMB and foreign, and copies the SAFE fields; the second resets the widths.
            // Any other value changes neither.
            if (FnMkTnTpCd == "00000998") //结售汇
            {
                ColWidthFst = 84.0;
                ColWidthTrd = 132.0;
                SetAccountRMBandForeign();
                // The main field holds the main and body characters joined, while the body field
                // holds the body alone; for example, "A" and "01" give "A01" and "01". A null part
                // joins as empty.
                this.StatCdNmSbjCharCd = detail.StatCdNmSbjCharCd + detail.StatCdNmSBdyCharCd;//交易情形代码-主体字符
                this.StatCdNmSBdyCharCd = detail.StatCdNmSBdyCharCd;//交易情形代码-附体字符
                this.SAFETxnID = detail.SAFETxnID;//SAFE交易ID
                this.SAFEExStUseCd = detail.SAFEExStUseCd;//外汇局使用码
                this.ExStDtlUseDsc = detail.ExStDtlUseDsc;//外汇局使用码详细描述
                this.SAFEBtchPtsIDDsc = detail.SAFEBtchPtsIDDsc;//SAFE批量交易ID描述
                this.Rmrk = detail.Rmrk;//备注
                this.SmyCd = detail.SmyCd;//摘要代码
            }
            else if (FnMkTnTpCd == "00000999") //外汇买卖
            {
                ColWidthFst = 67.0;
                ColWidthTrd = 67.0;
            }
            // The *Desc properties raise no change of their own, so every binding is refreshed once the
            // detail is loaded.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// 成交询价界面需要显示人民币账户信息和外币账户信息，且需要区分哪一个是人民币，哪一个是外币
        /// </summary>
        public void SetAccountRMBandForeign()
        {
            // Checks the commodity currency first. If it is one of the two codes treated here as
            // RMB, leg 1 becomes the RMB side and leg 2 the foreign side. If both currencies
            // match, this first branch wins.
            if (CmdtyCcyCd == "156" || CmdtyCcyCd == "A04")
            {
                RMBAccount = FrCltFxTnDslCcy1AccNo;
                ForeignAccount = FrCltFxTnDslCcy2AccNo;
                RMBAmt = FrCltFxTnCcy1DstlAmt;
                ForeignAmt = FrCltFxTnCcy2DstlAmt;
                RmbCcyCd = CmdtyCcyCd;
                ForeignCcyCd = ValCcyCd;
            }
            else if (ValCcyCd == "156" || ValCcyCd == "A04")
            {
                RMBAccount = FrCltFxTnDslCcy2AccNo;
                ForeignAccount = FrCltFxTnDslCcy1AccNo;
                RMBAmt = FrCltFxTnCcy2DstlAmt;
                ForeignAmt = FrCltFxTnCcy1DstlAmt;
                RmbCcyCd = ValCcyCd;
                ForeignCcyCd = CmdtyCcyCd;
            }
        }

        #region Command
        public ICommand InquiryCmd
        {
            // Created once, on first access, and then reused; no CanExecute is given, so the
            // command is always enabled.
            get { return _inquirycmd ?? (_inquirycmd = new RelayCommand(OnInquiryCmd)); }
        }
        ICommand _inquirycmd = null;
        private void OnInquiryCmd()
        {
            var confirm = Inquiry();
            // Only an explicit true from the confirm dialog sets this window's DialogResult to
            // true. A false or null result, for example when the dialog is closed without
            // confirming, shows a notice with the business number and leaves this window open.
            if (confirm != null && confirm.Value)
            {
                Window.DialogResult = true;
            }
            else
            {
                Dictionary<string, string> detail = new Dictionary<string, string>();
                detail.Add("业务编号：", FxTnARID);
                ConfirmMessageBox.ShowAttach("询价取消",
                    "为保证您的交易能在交割日顺利交割，请在当日完成询价！",
                    detail, null, MessageBoxButton.OK);
            }
        }


        /// <summary>
        /// Builds a new confirm window and view model for the same FxTnARID on each call, and
        /// returns the modal ShowDialog result: true, false or null.
        /// </summary>
        private bool? Inquiry()
        {
            PriceConfirmWindow view1 = new PriceConfirmWindow();
            PriceConfirmViewModel model1 = new PriceConfirmViewModel(FxTnARID);
            view1.DataContext = model1;
            return view1.ShowDialog();
        }
        #endregion

    }
}
