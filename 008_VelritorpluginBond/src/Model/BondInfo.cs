/*
 * Wraps a bond issuance filing response (ResponseA0541H003) as a bindable view model and turns its
 * raw codes, dates, rates and amounts into display strings. Most display properties are computed
 * on each read from the wrapped response. Code names are looked up through ParamHandler, and the
 * raw code is used when the lookup returns empty text. Assigning a different response to A0541H003
 * calls DescReLoad, which recomputes the stored texts BdLwrLmtVal and BdUpLmVal and copies the raw
 * TxnAmtQot, raising notifications for those three. Computed-only properties raise nothing when
 * the response changes; several of them have setters that only raise a change notification, which
 * is the way to refresh their bindings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;

using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    public class BondInfo:ObservableObject
    {
        /// <summary>
        /// Culture passed to every DateTime.TryParseExact call in this class.
        /// </summary>
        IFormatProvider ifp = new CultureInfo("zh-CN", true);
        /// <summary>
        /// Output pattern for all the yyyyMMdd date descriptions. In a custom .NET format, '/' is
        /// the date separator of the formatting culture, and ToString here uses the current
        /// culture.
        /// </summary>
        string dateformat = "yyyy/MM/dd";
        /// <summary>
        /// Raw quota amount behind TxnAmtQot. DescReLoad fills it from the response.
        /// </summary>
        string _txnamtqot = string.Empty;
        private ResponseA0541H003 _a0541h003;
        /// <summary>
        /// 债券发行备案信息
        /// </summary>
        public ResponseA0541H003 A0541H003
        {
            get
            {
                // Lazily creates an empty response, so the getters can read A0541H003 members
                // without a null check on the response object itself.
                if (_a0541h003 == null)
                {
                    _a0541h003 = new ResponseA0541H003();
                }
                return _a0541h003;
            }
            set
            {
                // When the incoming value equals the current one, DescReLoad is skipped. After
                // editing fields of the current response in place, call DescReLoad directly to
                // refresh the stored descriptions.
                if (_a0541h003 != value)
                {
                    _a0541h003 = value;

                    DescReLoad();//描述信息更新
                }
            }
        }
        /// <summary>
        /// 重载所有描述信息
        /// </summary>
        public void DescReLoad()
        {
            // Each limit text is reset to empty before parsing, so a failed parse clears any
            // earlier description instead of keeping it.
            double tmpdb;
            //金额数量
            tmpdb = 0;string tmpdbstr = string.Empty;
            // When BidInvObjMtdCd is "1", the limit is shown as an amount per hundred yuan with
            // four decimals. Any other code shows it as a percentage, for example 0.0325 becomes
            // 3.2500 with the culture's percent sign.
            if(double.TryParse(A0541H003.BdLwrLmtVal,out tmpdb))
            {
                if(A0541H003.BidInvObjMtdCd=="1"){
                    tmpdbstr = tmpdb.ToString("N4")+"元/百元";
                }else{
                    tmpdbstr = tmpdb.ToString("P4");
                }
            }
            // Assigning through the property rather than the field raises PropertyChanged when the
            // text changes.
            BdLwrLmtVal = tmpdbstr;
            
            tmpdb = 0; tmpdbstr = string.Empty;
            // The upper limit uses the same code-dependent format as the lower limit.
            if (double.TryParse(A0541H003.BdUpLmVal, out tmpdb))
            {
                if (A0541H003.BidInvObjMtdCd == "1")
                {
                    tmpdbstr = tmpdb.ToString("N4") + "元/百元";
                }
                else
                {
                    tmpdbstr = tmpdb.ToString("P4");
                } 
            }
            BdUpLmVal = tmpdbstr;

            //增加一个动态
            TxnAmtQot = A0541H003.TxnAmtQot;
        }

        /// <summary>
        /// 上限
        /// </summary>
        public string TxnAmtQot
        {
            get
            {
                string res = string.Empty;
                // A null raw value is normalised to empty text and shown as no quota.
                if (_txnamtqot == null)
                    _txnamtqot = string.Empty;
                if (_txnamtqot != string.Empty)
                {
                    double d = 0;
                    if (double.TryParse(_txnamtqot, out d))
                    {
                        // For unit code 0808 the raw amount is divided by 10000 before formatting.
                        // For example, raw 250000 shows as 25.0000 followed by the unit name from
                        // TxnNumUnCdDesc, while other codes are shown unscaled. TxnNumUnCd must be
                        // non-null here, because Equals is called on it.
                        if (A0541H003.TxnNumUnCd.Equals("0808"))
                        {
                            d = d / 10000.0;
                        }
                        res = d.ToString("N4") + TxnNumUnCdDesc;     
                    }    
                }
                return res;
            }
            set
            {
                // Stores only the raw amount. The scaled text with its unit suffix is produced on
                // read.
                Set(() => TxnAmtQot, ref _txnamtqot, value);
            }
        }

        /// <summary>
        /// 招标补充时间段
        /// </summary>
        public string AddtIssuBidInvStTmDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue,tmpDt1 = DateTime.MinValue;
                // Both supplementary times must be present. The 8-digit bid date is prepended so
                // that each 6-digit HHmmss time parses against yyyyMMddHHmmss. A side that fails
                // to parse is dropped, leaving only the dash for that side.
                if (!string.IsNullOrWhiteSpace(A0541H003.AddtIssuBidInvStTm) && !string.IsNullOrWhiteSpace(A0541H003.AddtIssuBidInvEdTm))
                {
                    if (DateTime.TryParseExact(A0541H003.BidInvDt + A0541H003.AddtIssuBidInvStTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out tmpDt))
                    {
                        // ToShortTimeString uses the current culture's short time pattern, so
                        // seconds are not shown.
                        res += tmpDt.ToShortTimeString();
                    }
                    res += "-";
                    if (DateTime.TryParseExact(A0541H003.BidInvDt + A0541H003.AddtIssuBidInvEdTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out tmpDt1))
                    {
                        res += tmpDt1.ToShortTimeString();
                    }
                }
                return res;
            }
        }
        /// <summary>
        /// Plain stored text that is assigned from outside and not derived from the response.
        /// </summary>
        public string _beforeaddtissubidinvsttmdesc;
        /// <summary>
        /// 未招补充投标时间段
        /// </summary>
        public string BeforeAddtIssuBidInvStTmDesc
        {
            get
            {
                return _beforeaddtissubidinvsttmdesc;
            }
            set
            {
                Set(()=>BeforeAddtIssuBidInvStTmDesc,ref _beforeaddtissubidinvsttmdesc,value);
            }
        }
        /// <summary>
        /// 招标现场是否有后续发行安排
        /// </summary>
        public string BidCNTRstInd
        {
            get
            {
                // A null indicator yields empty text. Otherwise the name is looked up in the
                // parameter table under the literal source id shown.
                if (A0541H003.BidCNTRstInd == null)
                    return "";
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156282", A0541H003.BidCNTRstInd);
            }
        }
        /// <summary>
        /// 获取全场每标位最高标投标量
        /// </summary>
        public string AdlFldPerHgstBidNum
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.AdlFldPerHgstBidNum))
                {
                    return (Convert.ToDouble(A0541H003.AdlFldPerHgstBidNum) / (A0541H003.TxnNumUnCd.Equals("0806") ? 1 : 10000)).ToString("F4") + (A0541H003.TxnNumUnCd.Equals("0806") ? "万元" : "亿元");
                }
                return "";
            }
        }

        /// <summary>
        /// 获取全场每标位最低标投标量
        /// </summary>
        public string AdlFldPerLwstBidNum
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.AdlFldPerLwstBidNum))
                {
                    // Same unit conversion and formatting as AdlFldPerHgstBidNum.
                    return (Convert.ToDouble(A0541H003.AdlFldPerLwstBidNum) / (A0541H003.TxnNumUnCd.Equals("0806") ? 1 : 10000)).ToString("F4") + (A0541H003.TxnNumUnCd.Equals("0806") ? "万元" : "亿元");
                }
                return "";
            }
        }

        /// <summary>
        /// 招标时间
        /// </summary>
        public string BidInvTimeDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue, tmpDt1 = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(A0541H003.BidStTm) && !string.IsNullOrWhiteSpace(A0541H003.BidEdTm))
                {
                    // Built the same way as AddtIssuBidInvStTmDesc, but from BidStTm and BidEdTm,
                    // giving start-end in short time form.
                    if (DateTime.TryParseExact(A0541H003.BidInvDt + A0541H003.BidStTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out tmpDt))
                    {
                        res += tmpDt.ToShortTimeString();
                    }
                    res += "-";
                    if (DateTime.TryParseExact(A0541H003.BidInvDt + A0541H003.BidEdTm, "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out tmpDt1))
                    {
                        res += tmpDt1.ToShortTimeString();
                    }
                }
                return res;
            }
        }
        /// <summary>
        /// Stored text that is read back as empty when null. It is not linked to BidInvTimeDesc.
        /// </summary>
        public string _bidsttmdesc;
        /// <summary>
        /// 招标时间
        /// </summary>
        public string BidStTmDesc
        {
            get
            {
                if (_bidsttmdesc == null)
                    _bidsttmdesc = string.Empty;
                return _bidsttmdesc;
            }
            set
            {
                Set(() => BidStTmDesc, ref _bidsttmdesc, value);
            }
        }
        /// <summary>
        /// 招标日期（格式:yyyy/MM/dd）
        /// </summary>
        public string BidInvDtDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // The bid date arrives as yyyyMMdd and is reformatted with dateformat. The result
                // is empty when the date is missing or malformed.
                if (DateTime.TryParseExact(A0541H003.BidInvDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }
        /// <summary>
        /// 起息日 （格式:yyyy/MM/dd）
        /// </summary>
        public string ValDtDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // Value date parsed and formatted the same way as the bid date.
                if (DateTime.TryParseExact(A0541H003.ValDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }
        /// <summary>
        /// 发行开始日 （格式:yyyy/MM/dd）
        /// </summary>
        public string IssuStDtDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // Issue start date parsed and formatted the same way as the bid date.
                if (DateTime.TryParseExact(A0541H003.IssuStDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }
        /// <summary>
        /// 票面利率（息票利率） 格式化为小数点后面4位
        /// </summary>
        public string FcIntRt
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.FcIntRt))
                {
                    return string.Format("{0:P4}", Convert.ToDouble(A0541H003.FcIntRt));
                }
                return "";
            }
        }
        /// <summary>
        /// 承销费费率 格式化为小数点后面4位
        /// </summary>
        public string IssuCmsnRate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.IssuCmsnRate))
                {
                    // Same percentage formatting as FcIntRt.
                    return string.Format("{0:P4}", Convert.ToDouble(A0541H003.IssuCmsnRate));
                }
                return "";
            }
        }
        /// <summary>
        /// 最低债券收益率 格式化为小数点后面4位
        /// </summary>
        public string LwstYldRto
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.LwstYldRto))
                {
                    // Same percentage formatting as FcIntRt.
                    return string.Format("{0:P4}", Convert.ToDouble(A0541H003.LwstYldRto));
                }
                return "";
            }
        }

        /// <summary>
        /// 最高预期收益率 格式化为小数点后面4位
        /// </summary>
        public string HgstYldRto
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.HgstYldRto))
                {
                    // Same percentage formatting as FcIntRt.
                    return string.Format("{0:P4}", Convert.ToDouble(A0541H003.HgstYldRto));
                }
                return "";
            }
        }
        /// <summary>
        /// 除息日（格式:yyyy/MM/dd）
        /// </summary>
        public string ExDatDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // Ex-dividend date parsed and formatted the same way as the bid date.
                if (DateTime.TryParseExact(A0541H003.ExDat, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }

        /// <summary>
        /// Within this class, only DescReLoad writes this text. It stays null until a response is
        /// assigned.
        /// </summary>
        private string _bduplmval;
        /// <summary>
        /// 标位上限
        /// </summary>
        public string BdUpLmVal
        {
            get
            {
                return _bduplmval;
            }
            set
            {
                Set(() => BdUpLmVal, ref _bduplmval, value);
            }
        }

        /// <summary>
        /// Starts as empty text. Within this class, only DescReLoad rewrites it.
        /// </summary>
        public string _bdlwrlmtval = string.Empty;
        /// <summary>
        /// 标位下限
        /// </summary>
        public string BdLwrLmtVal
        {
            get
            {
                return _bdlwrlmtval;
            }
            set
            {
                Set(() => BdLwrLmtVal, ref _bdlwrlmtval, value);
            }
        }
        /// <summary>
        /// 获取发行方每标位最高标投标量
        /// </summary>
        public string IssuPerHgstBidNum
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.IssuPerHgstBidNum))
                {
                    // Same 0806 unit conversion as AdlFldPerHgstBidNum.
                    return (Convert.ToDouble(A0541H003.IssuPerHgstBidNum) / (A0541H003.TxnNumUnCd.Equals("0806") ? 1 : 10000)).ToString("F4") + (A0541H003.TxnNumUnCd.Equals("0806") ? "万元" : "亿元");
                }
                return "";
            }
        }

        /// <summary>
        /// 获取发行方每标位最低标投标量
        /// </summary>
        public string IssuLwstPerBidNum
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.IssuLwstPerBidNum))
                {
                    // Same 0806 unit conversion as AdlFldPerHgstBidNum.
                    return (Convert.ToDouble(A0541H003.IssuLwstPerBidNum) / (A0541H003.TxnNumUnCd.Equals("0806") ? 1 : 10000)).ToString("F4") + (A0541H003.TxnNumUnCd.Equals("0806") ? "万元" : "亿元");
                }
                return "";
            }
        }

        /// <summary>
        /// 应付款日 （格式:yyyy/MM/dd）
        /// </summary>
        public string PyMnyDtDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // Payment date parsed and formatted the same way as the bid date.
                if (DateTime.TryParseExact(A0541H003.PyMnyDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }

        /// <summary>
        /// 最后日 （格式:yyyy/MM/dd）
        /// </summary>
        public string LstDtDesc
        {
            get
            {
                string res = string.Empty;
                DateTime tmpDt = DateTime.MinValue;
                // Last date parsed and formatted the same way as the bid date.
                if (DateTime.TryParseExact(A0541H003.LstDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tmpDt))
                {
                    res = tmpDt.ToString(dateformat);
                }
                return res;
            }
        }
        /// <summary>
        /// 发行量
        /// </summary>
        public double IssuNum
        {
            get
            {
                double tmp = 0;
                // The issued amount is divided by 10000 whatever TxnNumUnCd is, for example 300000
                // becomes 30. Unparsable input returns 0.
                if (double.TryParse(A0541H003.IssuNum, out tmp))
                {
                    tmp = tmp / 10000.0;
                }
                return tmp;
            }
        }
        private string _fnmktintrttpcdname;
        /// <summary>
        /// 基准利率
        /// </summary>
        public string FnMktIntRtTpCdDesc
        {
            get
            {
                // The name is resolved once and then cached. A later response does not refresh it
                // unless the setter first resets the cache to null.
                if (_fnmktintrttpcdname == null)
                {
                    // Starts from the raw code, so an unmatched lookup falls back to showing the
                    // code.
                    _fnmktintrttpcdname = A0541H003.FnMktIntRtTpCd;
                   
                    List<Param> p = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.FnMkt_IntRt_TpCd).Where((a)=>{return a.ParVal == A0541H003.FnMktIntRtTpCd;}).ToList();

                    if (p.Count>0)
                    {
                        // When several parameter entries share the value, the first entry's name
                        // is used.
                        _fnmktintrttpcdname = p.First().ParmNm; //市场无风险利率类型
                    }
                }
                return _fnmktintrttpcdname;
            }
            set
            {
                _fnmktintrttpcdname = value;
            }
        }

        /// <summary>
        /// 招标对象方式
        /// </summary>
        public string BidInvObjMtdCdDesc
        {
            get
            {
                // An empty lookup result means no match, so the raw code is shown instead. The
                // other Desc lookups below follow the same pattern.
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.BidInv_Obj_MtdCd, A0541H003.BidInvObjMtdCd);
                if (res == string.Empty)
                {
                    res = A0541H003.BidInvObjMtdCd;
                }
                return res;
            }
        }

        /// <summary>
        /// 招标方式
        /// </summary>
        public string BidInvMtdCdDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.BidInv_MtdCd, A0541H003.BidInvMtdCd);
                if (res == string.Empty)
                {
                    res = A0541H003.BidInvMtdCd;
                }
                return res;
            }
        }

        /// <summary>
        /// 市场代码
        /// </summary>
        public string MktCdDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Mkt_Cd, A0541H003.MktCd);
                if (res == string.Empty)
                {
                    res = A0541H003.MktCd;
                }
                return res;
            }
            set
            {
                // The value is derived from the response, so a write only refreshes the bound view.
                RaisePropertyChanged(() => MktCdDesc);
            }
        }

        /// <summary>
        /// 债券类型
        /// </summary>
        public string BondTpCdDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bond_TpCd, A0541H003.BondTpCd);
                if (res == string.Empty)
                {
                    res = A0541H003.BondTpCd;
                }
                return res;
            }
            set
            {
                // The written value is ignored. The setter only tells bindings to re-read the
                // looked-up name.
                RaisePropertyChanged(() => BondTpCdDesc);
            }
        }


        /// <summary>
        /// 发行方的最高有效标位投标量
        /// </summary>
        public string IssuHgstVldBidNum
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.IssuHgstVldBidNum))
                {
                    // Same 0806 unit conversion as AdlFldPerHgstBidNum.
                    return (Convert.ToDouble(A0541H003.IssuHgstVldBidNum) / (A0541H003.TxnNumUnCd.Equals("0806") ? 1 : 10000)).ToString("F4") + (A0541H003.TxnNumUnCd.Equals("0806") ? "万元" : "亿元");
                }
                return "";
            }
        }
        /// <summary>
        /// 期限利率点差计量方式
        /// </summary>
        public string BidInvBsIRtShrtNmCdDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.BidInvBsIRt_ShrtNm_Cd, A0541H003.BidInvBsIRtShrtNmCd);
                if (res == string.Empty)
                {
                    res = A0541H003.BidInvBsIRtShrtNmCd;
                }
                return res;
            }
        }

        /// <summary>
        /// 年付息次数
        /// </summary>
        public string YrIntPymtCntDesc
        {
            get
            {
                // Reads the same parameter key and field as YrIntPymtCnt below, so both return the
                // same text.
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.YrIntPymtCnt, A0541H003.YrIntPymtCnt);
                if (res == string.Empty)
                {
                    res = A0541H003.YrIntPymtCnt;
                }
                return res;
            }
        }

        /// <summary>
        /// Name for CrsMktInd, falling back to the raw code. The setter only raises a refresh.
        /// </summary>
        public string CrsMktIndDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.CrsMktInd, A0541H003.CrsMktInd);
                if (res == string.Empty)
                {
                    res = A0541H003.CrsMktInd;
                }
                return res;
            }
            set
            {
                RaisePropertyChanged(() => CrsMktIndDesc);
            }
        }

        /// <summary>
        /// Name for BondInIsuIssuRcrdInd, falling back to the raw code. The setter only raises a
        /// refresh.
        /// </summary>
        public string BondInIsuIssuRcrdIndDesc
        {
            get
            {
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.BondInIsuIssuRcrd_Ind, A0541H003.BondInIsuIssuRcrdInd);
                if (res == string.Empty)
                {
                    res = A0541H003.BondInIsuIssuRcrdInd;
                }
                return res;
            }
            set
            {
                RaisePropertyChanged(() => BondInIsuIssuRcrdIndDesc);
            }
        }

        /// <summary>
        /// 数额单位
        /// </summary>
        public string TxnNumUnCdDesc
        {
            get
            {
                // TxnAmtQot uses this as its unit suffix. A changed unit code therefore shows
                // there only when TxnAmtQot is read again.
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Txn_Num_UnCd, A0541H003.TxnNumUnCd);
                if (res == string.Empty)
                {
                    res = A0541H003.TxnNumUnCd;
                }
                return res;
            }
            set
            {
                RaisePropertyChanged(() => TxnNumUnCdDesc);
            }
        }
        /// <summary>
        /// 年付息次数
        /// </summary>
        public string YrIntPymtCnt
        {
            get
            {
                // Duplicate of YrIntPymtCntDesc under a different property name, with its own
                // refresh setter.
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.YrIntPymtCnt, A0541H003.YrIntPymtCnt);
                if (res == string.Empty)
                {
                    res = A0541H003.YrIntPymtCnt;
                }
                return res;
            }
            set
            {
                RaisePropertyChanged(() => YrIntPymtCnt);
            }
        }

        /// <summary>
        /// 息差利率 格式化为小数点后面4位
        /// </summary>
        public string BsIRt
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(A0541H003.BsIRt))
                {
                    // Same percentage formatting as FcIntRt, so the spread is also expected as a
                    // fraction.
                    return string.Format("{0:P4}", Convert.ToDouble(A0541H003.BsIRt));
                }
                return "";
            }
        }
        /// <summary>
        /// 投标单位
        /// </summary>
        public string BidUnCdDesc
        {
            get
            {
                // Bid unit name, falling back to the raw code. Writing to the property only raises
                // a refresh.
                string res = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Bid_UnCd, A0541H003.BidUnCd);
                if (res == string.Empty)
                {
                    res = A0541H003.BidUnCd;
                }
                return res;
            }
            set
            {
                RaisePropertyChanged(() => BidUnCdDesc);
            }
        }

    }
}
