/*
 * Represents one order row as bindable string fields, with read-only Desc properties that turn raw
 * values into display text. Code fields are resolved to names through ParamHandler, and the
 * counterparty and region through their caches. Numeric strings are formatted with FormatDouble,
 * and date strings are rewritten to FormatDate. Desc getters are computed on every read, so most
 * raw setters raise PropertyChanged for the matching Desc name and a bound view re-reads it.
 * Selection depends on the order status, so CstBidOrdrStCd must be set before IsSelected can be
 * set to true.
 */
using System;
using System.Globalization;

using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Core.Extension;

using GalaSoft.MvvmLight;

namespace Velritor.plugin.Smbsncd.Model
{
    /// <summary>
    /// ObservableObject supplies two ways to notify. Set assigns and raises PropertyChanged only
    /// when the value differs. RaisePropertyChanged raises unconditionally, and the setters below
    /// use one or the other.
    /// </summary>
    public class OrderDataEntity : ObservableObject
    {
        /// <summary>
        /// Pattern for every numeric Desc: thousands groups, at least one integer digit and at most
        /// two decimals, with separators from the current culture; e.g. 1234567.891 gives
        /// 1,234,567.89, 5 gives 5 and 0.004 gives 0.
        /// </summary>
        private string FormatDouble = "###,##0.##";

        /// <summary>
        /// Output pattern passed to DateTimeExtension.ParseExactValueToStr by every date Desc
        /// getter, giving year, month and day separated by slashes.
        /// </summary>
        private string FormatDate = "yyyy/MM/dd";

        private bool _isSelected;

        /// <summary>
        /// 交易_成交状态
        /// </summary>
        private string cstBidOrdrStCd;

        /// <summary>
        /// 交易日期
        /// </summary>
        private string fnMkTnDt;

        /// <summary>
        /// 交易对手名称
        /// </summary>
        private string fnMkTnOpntNm;

        /// <summary>
        /// 交易对手
        /// </summary>
        private string fnmktnopntid;

        /// <summary>
        /// 意向认购量	
        /// </summary>
        private string smBsnCtfOfDepSbsrbNum;
        private string ivscmntdesc;
        private string ivscmnt;
        private string smBsnCtfODSbsrbCfmNum;
        private string orginstrgoncd;
        private string telteVanInsChnShrtNm;
        private string empenm;
        private string bondcpntpcd;
        private string bondissuprc;
        private string bondddlntpcd;
        private string bondovrlyld;
        private string intpymtfrq;
        private string issuDt;
        private string valDt;
        private string exDat;
        private string frcstPyDt;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Only checking is restricted: true is accepted only while the status is 01 or 02,
                // and false is always applied. A row in any other status, or with no status yet,
                // silently stays unchecked when a view tries to check it.
                if (value == true)
                {
                    if (CstBidOrdrStCd == "01" || CstBidOrdrStCd == "02")//已确认、部分确认
                    {
                        Set(() => this.IsSelected, ref this._isSelected, value);
                    }
                }
                else
                {
                    Set(() => this.IsSelected, ref this._isSelected, value);
                }
            }
        }

        /// <summary>
        /// 交易_成交状态
        /// </summary>
        public string CstBidOrdrStCd
        {
            get
            {
                return this.cstBidOrdrStCd;
            }
            set
            {
                // Raises both its own name and CstBidOrdrStCdDesc, since the description is
                // computed from this value and has no setter of its own.
                if (this.cstBidOrdrStCd != value)
                {
                    this.cstBidOrdrStCd = value;
                    RaisePropertyChanged("CstBidOrdrStCd");
                    RaisePropertyChanged("CstBidOrdrStCdDesc");
                }
            }
        }

        public string CstBidOrdrStCdDesc
        {
            get
            {
                // Returns empty for a null or empty code. Otherwise it returns the ParamHandler
                // name for the code under KeyCstBidOrdrStCd, falling back to the raw code when the
                // lookup yields nothing, so an unknown code still shows as itself.
                string result = string.Empty;
                if (!string.IsNullOrEmpty(CstBidOrdrStCd))
                {
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyCstBidOrdrStCd, CstBidOrdrStCd);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = CstBidOrdrStCd;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string FnMkTnDt
        {
            get
            {
                return this.fnMkTnDt;
            }
            set
            {
                Set(() => this.FnMkTnDt, ref this.fnMkTnDt, value);
            }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string FnMkTnDtDesc
        {
            // Recomputed on every read from the raw FnMkTnDt string rather than cached.
            get { return DateTimeExtension.ParseExactValueToStr(FnMkTnDt, null, FormatDate); }
        }

        /// <summary>
        /// 交易对手名称
        /// </summary>
        public string FnMkTnOpntNm
        {
            get
            {
                return this.fnMkTnOpntNm;
            }
            set
            {
                Set(() => this.FnMkTnOpntNm, ref this.fnMkTnOpntNm, value);
            }
        }

        /// <summary>
        /// 交易对手
        /// </summary>
        public string FnMkTnOpntID
        {
            get
            {
                return this.fnmktnopntid;
            }
            set
            {
                // Changing the ID raises only FnMkTnOpntNmDesc, the name looked up from this ID;
                // that name is independent of the separately stored FnMkTnOpntNm.
                if (this.fnmktnopntid != value)
                {
                    this.fnmktnopntid = value;
                    RaisePropertyChanged("FnMkTnOpntNmDesc");
                }
            }
        }

        public string FnMkTnOpntNmDesc
        {
            get
            {
                // Reads the backing field directly and asks CntprGroupCache, on every get, for the
                // counterparty name matching this ID.
                return CntprGroupCache.Instance.GetFnMkTnOpntNm(this.fnmktnopntid);
            }
        }

        /// <summary>
        /// 意向认购量	
        /// </summary>
        public string SmBsnCtfOfDepSbsrbNum
        {
            get
            {
                return smBsnCtfOfDepSbsrbNum;
            }
            set
            {
                // Assigns and raises the Desc on every set, with no equality check; the Desc
                // re-parses the value on its next read.
                smBsnCtfOfDepSbsrbNum = value;
                this.RaisePropertyChanged<string>(() => this.SmBsnCtfOfDepSbsrbNumDesc);
            }
        }

        public string SmBsnCtfOfDepSbsrbNumDesc
        {
            get
            {
                string result = string.Empty;

                double val = 0;

                // A null, empty or non-numeric string leaves the result empty rather than showing
                // 0. Parsing and formatting use the current culture; e.g. "1000000" shows as
                // 1,000,000 and "2500.5" as 2,500.5.
                if (double.TryParse(SmBsnCtfOfDepSbsrbNum, out val))
                {
                    result = val.ToString(FormatDouble);
                }
                return result;
            }
        }

        /// <summary>
        /// 意向认购利率
        /// </summary>
        public string IvsCmntDesc
        {
            get { return ivscmntdesc; }
            set
            {
                // Equal values are ignored. Otherwise the value is parsed with
                // NDCHelper.GetDoubleValue and clamped. A negative result clears both this field
                // and ivscmnt and returns. A result above 100 is stored as "100", and any other
                // result is stored as the number's default ToString; e.g. 150 becomes "100" and
                // 3.5 stays "3.5". No change notification is raised.
                if (ivscmntdesc != value)
                {
                    double num = NDCHelper.Instance.GetDoubleValue(value);
                    if (num < 0)//小于零
                    {
                        ivscmntdesc = string.Empty;
                        ivscmnt = string.Empty;
                        return;
                    }
                    else if (num > 100)
                    {
                        num = 100;
                    }
                    ivscmntdesc = num.ToString();
                }
            }
        }

        /// <summary>
        /// 意向认购利率
        /// </summary>
        public string IvsCmnt
        {
            get { return ivscmnt; }
            set
            {
                // Equal values are ignored; otherwise the string is stored exactly as given, with
                // no notification.
                if (ivscmnt != value)
                {
                    ivscmnt = value;
                    double num = 0;
                    if (double.TryParse(value, out num) && num > 1)
                    {
                        num = 1;
                    }
                }
            }
        }

        /// <summary>
        /// 确认份额
        /// </summary>
        public string SmBsnCtfODSbsrbCfmNum
        {
            get { return smBsnCtfODSbsrbCfmNum; }
            set
            {
                // Raises only the Desc name, which is formatted with FormatDouble in the same way
                // as the subscription amount.
                smBsnCtfODSbsrbCfmNum = value;
                RaisePropertyChanged("SmBsnCtfODSbsrbCfmNumDesc");
            }
        }

        public string SmBsnCtfODSbsrbCfmNumDesc
        {
            get
            {
                string result = string.Empty;
                double val = 0;
                if (double.TryParse(SmBsnCtfODSbsrbCfmNum, out val))
                {
                    result = val.ToString(FormatDouble);
                }
                return result;
            }
        }

        /// <summary>
        /// 支行区域
        /// </summary>
        public string OrgInstRgonCd
        {
            get { return orginstrgoncd; }
            set
            {
                // Raises OrgInstRgonCdDesc so that the region name, looked up from
                // OrgInstRgonInfoCache on each read, is refreshed.
                orginstrgoncd = value;
                RaisePropertyChanged("OrgInstRgonCdDesc");
            }
        }

        /// <summary>
        /// 支行区域
        /// </summary>
        public string OrgInstRgonCdDesc
        {
            get
            {
                // Passes the raw code straight to the cache, including null or empty. Unlike the
                // ParamHandler-based Desc getters, there is no fallback to the code.
                return OrgInstRgonInfoCache.Instance.GetBRVoName(OrgInstRgonCd);
            }
        }

        /// <summary>
        /// 支行名称
        /// </summary>
        public string TELTEVANInsChnShrtNm
        {
            get { return telteVanInsChnShrtNm; }
            set
            {
                Set(() => this.TELTEVANInsChnShrtNm, ref this.telteVanInsChnShrtNm, value);
            }
        }

        /// <summary>
        /// 支行操作员
        /// </summary>
        public string EMPENM
        {
            get { return empenm; }
            set
            {
                Set(() => this.EMPENM, ref this.empenm, value);
            }
        }

        /// <summary>
        /// 债券计息方式
        /// </summary>
        public string BondCpnTpCd
        {
            get { return bondcpntpcd; }
            set
            {
                // Raises only BondCpnTpCdDesc. BondOvrlYldDesc also branches on this code but is
                // refreshed only when BondOvrlYld is set, so assign the coupon type before the
                // yield.
                bondcpntpcd = value;
                RaisePropertyChanged("BondCpnTpCdDesc");
            }
        }

        public string BondCpnTpCdDesc
        {
            get
            {
                // Same lookup with raw-code fallback as CstBidOrdrStCdDesc, under KeyBondCpnTpCd.
                string result = string.Empty;
                if (!string.IsNullOrEmpty(BondCpnTpCd))
                {
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBondCpnTpCd, BondCpnTpCd);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = BondCpnTpCd;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 债券发行价格
        /// </summary>
        public string BondIssuPrc
        {
            get { return bondissuprc; }
            set
            {
                bondissuprc = value;
                RaisePropertyChanged("BondIssuPrcDesc");
            }
        }
        public string BondIssuPrcDesc
        {
            get
            {
                string result = string.Empty;
                double val = 0;
                // An empty or non-numeric price shows as empty; e.g. "99.8765" shows as 99.88.
                if (double.TryParse(BondIssuPrc, out val))
                {
                    result = val.ToString(FormatDouble);
                }
                return result;
            }
        }

        /// <summary>
        /// 债券期限类型
        /// </summary>
        public string BondDdlnTpCd
        {
            get { return bondddlntpcd; }
            set
            {
                bondddlntpcd = value;
                RaisePropertyChanged("BondDdlnTpCdDesc");
            }
        }
        public string BondDdlnTpCdDesc
        {
            get
            {
                string result = string.Empty;
                if (!string.IsNullOrEmpty(BondDdlnTpCd))
                {
                    // Same lookup and fallback under KeyBondDdlnTpCd, the key the query screen
                    // also uses to build its term-type filter list.
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBondDdlnTpCd, BondDdlnTpCd);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = BondDdlnTpCd;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 债券浮动息差/固定利率
        /// </summary>
        public string BondOvrlYld
        {
            get { return bondovrlyld; }
            set
            {
                bondovrlyld = value;
                RaisePropertyChanged("BondOvrlYldDesc");
            }
        }

        /// <summary>
        /// The text depends on BondCpnTpCd. Code "3" shows BondOvrlYld scaled by 100 with four
        /// decimals, or the raw string if it is not numeric. Code "2" shows the rate-type name for
        /// BsIRtTpCd followed by IntArInMrg as signed basis points. Any other code, or none, gives
        /// empty.
        /// </summary>
        public string BondOvrlYldDesc
        {
            get
            {
                string result = string.Empty;

                double val = 0;

                if (BondCpnTpCd == "3")//固定
                {
                    if (double.TryParse(BondOvrlYld, out val))
                    {
                        // Scaled by 100 with exactly four decimals; e.g. "0.0325" becomes 3.2500.
                        result = (val * 100).ToString("###,##0.0000");
                    }
                    else
                    {
                        result = BondOvrlYld;
                    }
                }
                else if (BondCpnTpCd == "2")//浮动
                {
                    // The floating branch never reads BondOvrlYld. The output is empty if the
                    // margin is not numeric or the rate type has no name. BsIRtTpCd and IntArInMrg
                    // raise no notifications, so they must be filled before BondOvrlYld is set.
                    string rtname = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBsIRtTpCd, BsIRtTpCd);

                    if (double.TryParse(IntArInMrg, out val) && !string.IsNullOrEmpty(rtname))
                    {
                        // Positive margins get an explicit plus, and negative ones already carry a
                        // minus from ToString. Zero shows the name alone. For example, margin "15"
                        // gives name+15Bp and "-10" gives name-10Bp.
                        if (val > 0)
                        {
                            result = rtname + "+" + val.ToString() + "Bp";
                        }
                        else if (val < 0)
                        {
                            result = rtname + val.ToString() + "Bp";
                        }
                        else
                        {
                            result = rtname;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// 债券付息频率
        /// </summary>
        public string IntPymtFrq
        {
            get { return intpymtfrq; }
            set
            {
                intpymtfrq = value;
                RaisePropertyChanged("IntPymtFrqDesc");
            }
        }

        public string IntPymtFrqDesc
        {
            get
            {
                string result = string.Empty;

                if (!string.IsNullOrEmpty(IntPymtFrq))
                {
                    // Same lookup and fallback under KeyIntPymtFrq.
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyIntPymtFrq, IntPymtFrq);
                    if (string.IsNullOrEmpty(result))
                    {
                        result = IntPymtFrq;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 债券起息日
        /// </summary>
        public string IssuDt
        {
            get { return issuDt; }
            set
            {
                Set(() => this.IssuDt, ref this.issuDt, value);
            }
        }

        /// <summary>
        /// 债券起息日
        /// </summary>
        public string IssuDtDesc
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(IssuDt, null, FormatDate);
            }
        }

        /// <summary>
        /// 债券到期日
        /// </summary>
        public string ValDt
        {
            get { return valDt; }
            set
            {
                Set(() => this.ValDt, ref this.valDt, value);
            }
        }

        /// <summary>
        /// 债券到期日
        /// </summary>
        public string ValDtDesc
        {
            get { return DateTimeExtension.ParseExactValueToStr(ValDt, null, FormatDate); }
        }

        /// <summary>
        /// 债券上市（交易）日
        /// </summary>
        public string ExDat
        {
            get { return exDat; }
            set
            {
                Set(() => this.ExDat, ref this.exDat, value);
            }
        }
        public string ExDatDesc
        {
            get { return DateTimeExtension.ParseExactValueToStr(ExDat, null, FormatDate); }
        }

        /// <summary>
        /// 预计兑付日
        /// </summary>
        public string FrcstPyDt
        {
            get { return frcstPyDt; }
            set
            {
                Set(() => this.FrcstPyDt, ref this.frcstPyDt, value);
            }
        }

        public string FrcstPyDtDesc
        {
            get { return DateTimeExtension.ParseExactValueToStr(FrcstPyDt, null, FormatDate); }
        }

        /// <summary>
        /// 利率方式
        /// </summary>
        public string BsIRtTpCd
        {
            // Rate-type code read only by BondOvrlYldDesc, in its floating branch, to look up the
            // rate name under KeyBsIRtTpCd.
            get;
            set;
        }

        /// <summary>
        /// 浮动利差
        /// </summary>
        public string IntArInMrg
        {
            // Margin string parsed by BondOvrlYldDesc and shown unscaled with a Bp suffix.
            get;
            set;
        }

        /// <summary>
        /// 交易_同业存单订单数据
        /// </summary>
        public string SmBsnCtfOfDOrdrRcrdID
        {
            get;
            set;
        }

        /// <summary>
        /// 同业存单发行文件标识
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }

        /// <summary>
        /// 认购订单来源
        /// </summary>
        public string CstBidOrdrSrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// 订单承办人姓名
        /// </summary>
        public string BlngLglPsnNm
        {
            get;
            set;
        }

        /// <summary>
        /// 订单承办人身份证号
        /// </summary>
        public string BlngLglPsnID
        {
            get;
            set;
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string CstID
        {
            get;
            set;
        }

        /// <summary>
        /// 认购订单分销行ID
        /// </summary>
        public string CntprCLDmsnDsc
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员编号
        /// </summary>
        public string TrdrID
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员姓名
        /// </summary>
        public string TrdrNm
        {
            get;
            set;
        }

        public string EMPEIDLANDNM
        {
            get;
            set;
        }

        /// <summary>
        /// 客户电话
        /// </summary>
        public string CstCtcTel
        {
            get;
            set;
        }

        /// <summary>
        /// 认购机构移动电话号码
        /// </summary>
        public string MoveTelNo { get; set; }

        /// <summary>
        /// 预期中标金额
        /// </summary>
        public string ExpcMdnIncAmt { get; set; }

        /// <summary>
        /// 交易日期时间-更新（行业）hvtp110_rcrd_udt_dtTm
        /// </summary>
        public string RcrdUdtDtTm { get; set; }

        /// <summary>
        /// 交易日期时间
        /// </summary>
        public DateTime RcrdUdtDtTmTime
        {
            get
            {
                // TryParseExact writes MinValue on failure, so a null, empty or malformed
                // RcrdUdtDtTm yields DateTime.MinValue instead of throwing. The string must match
                // the yyyyMMddHHmmss layout exactly, with no surrounding whitespace.
                DateTime result = DateTime.MinValue;
                DateTime.TryParseExact(RcrdUdtDtTm, "yyyyMMddHHmmss", new CultureInfo("zh-CN", true), DateTimeStyles.None, out result);
                return result;
            }
        }

        /// <summary>
        /// 客户分销费（年化）
        /// </summary>
        public string IntrBsnFeeRt { get; set; }
    }
}
