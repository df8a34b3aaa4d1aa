/*
 * Row model for one counter bid order, bound to a grid through MvvmLight change notification. Most
 * fields are plain strings. A few setters normalise their input before storing it, such as the
 * balance and the investment ratio. Each code field has a companion Desc property that turns the
 * code into display text through ParamHandler or a number format, and setting the code notifies
 * that Desc property rather than itself. Some read-only properties read shared singletons on every
 * access: the counterparty name comes from CntprGroupCache, and the two trader fields come from
 * the current user in Environments.
 */
using GalaSoft.MvvmLight;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;

namespace Velritor.plugin.Smbsncd.Model
{
    public class ORDRVoEx : ObservableObject
    {
        /// <summary>
        /// Four-decimal numeric format used by BondIssuPrcDesc; it also inserts group separators,
        /// so 1234.5 shows as 1,234.5000.
        /// </summary>
        private string FormatDouble = "N4"; // N4标准格式
        private string FormatDate = "yyyy/MM/dd";
        private string smbsnctfofdepsbsrbnum;
        /// <summary>
        /// 记录主键ID
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }
        /// <summary>
        /// 柜台记账柜员主键ID
        /// </summary>
        public string SmBsnCtfOfDOrdrRcrdID { get; set; }
        /// <summary>
        /// 柜台买入订单源代码
        /// </summary>
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// 柜台买入订单状态代码
        /// </summary>
        public string CstBidOrdrStCd { get; set; }
        /// <summary>
        /// 金融市场交易日期
        /// </summary>
        public string FnMkTnDt { get; set; }
        /// <summary>
        /// 金融机构主键ID
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 金融机构名称
        /// </summary>
        public string FnMkTnOpntNm
        {
            get
            { 
                // The name is not stored: it is looked up in the counterparty cache from
                // FnMkTnOpntID on every read, so Key and bindings see whatever the cache holds at
                // that moment.
                return CntprGroupCache.Instance.GetFnMkTnOpntNm(this.FnMkTnOpntID);
            }
        }
        /// <summary>
        /// 交易对手分类详情
        /// </summary>
        public string CntprCLDmsnDsc { get; set; }
        /// <summary>
        /// 归属法人机构名称
        /// </summary>
        public string BlngLglPsnNm { get; set; }
        /// <summary>
        /// 归属法人ID
        /// </summary>
        public string BlngLglPsnID { get; set; }
        /// <summary>
        /// 客户主键ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 金融市场买入余额
        /// </summary>
        public string SmBsnCtfOfDepSbsrbNum
        {
            get
            {
                return smbsnctfofdepsbsrbnum;
            }
            set
            {
                // Unchanged input is ignored. Otherwise the value is parsed through NDCHelper, and
                // only a positive number is kept, reformatted to one decimal with grouping, so
                // 1234.56 becomes 1,234.6. A zero or negative result clears the field to empty.
                // Because the stored text differs from the input, setting the same raw text again
                // still reparses it.
                if (smbsnctfofdepsbsrbnum != value)
                {
                    double val = NDCHelper.Instance.GetDoubleValue(value);
                    if (val > 0)
                    {
                        this.smbsnctfofdepsbsrbnum = val.ToString("N1");
                    }
                    else
                    {
                        this.smbsnctfofdepsbsrbnum = string.Empty;
                    }
                    RaisePropertyChanged(() => this.SmBsnCtfOfDepSbsrbNum);
                }
            }
        }
        private string ivscmntdesc;
        /// <summary>
        /// 投资比例
        /// </summary>
        public string IvsCmntDesc
        {
            get
            {
                return ivscmntdesc;
            }
            set
            {
                // Negative input clears both this text and the IvsCmnt backing field, and no
                // notification is raised for IvsCmnt. Values above 100 are clamped, so 150 is
                // stored as "100". Other values are stored as the parsed number's default
                // ToString, so "12.50" becomes "12.5".
                if (ivscmntdesc != value)
                {
                    double val = NDCHelper.Instance.GetDoubleValue(value);
                    if (val < 0)
                    {
                        this.ivscmntdesc = string.Empty;
                        this.ivscmnt = string.Empty;
                    }
                    else
                    {
                        if (val > 100)
                        {
                            val = 100;
                        }
                        this.ivscmntdesc = val.ToString(); //显示100%
                    }
                    RaisePropertyChanged(() => this.IvsCmntDesc);
                }

            }
        }

        //投资比例
        private string ivscmnt;
        /// <summary>
        /// Plain store without change notification; the only other writer is IvsCmntDesc, which
        /// blanks it for negative input.
        /// </summary>
        public string IvsCmnt
        {
            get
            {
                return ivscmnt;
            }
            set
            {
                if (ivscmnt != value)
                {
                    ivscmnt = value;
                }
            }
        }
        /// <summary>
        /// 金融市场承兑申购数量
        /// </summary>
        public string SmBsnCtfODSbsrbCfmNum { get; set; }
        private string orginstrgoncd;
        /// <summary>
        /// 请求机构归属行
        /// </summary>
        public string OrgInstRgonCd
        {
            get
            {
                // A null backing value is replaced by empty text on first read and kept, so the
                // getter never returns null.
                if(orginstrgoncd == null)
                {
                    orginstrgoncd = string.Empty;
                }
                return orginstrgoncd;
            }
            set
            {
                Set(() => OrgInstRgonCd, ref orginstrgoncd, value);
            }
        }
        public string TELTEVANInsChnShrtNm { get; set; }
        /// <summary>
        /// 交易员
        /// </summary>
        public string TrdrID { get; set; }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 交易员01只读
        /// </summary>
        public string EMPEIDLANDNM
        {
            get
            {
                // Reads the logged-in user on every access, so every row shows the same value
                // whatever its order data.
                return Environments.Instance.CurUser.EmpeIdLandNm;
            }
        }
        /// <summary>
        /// 交易员02只读
        /// </summary>
        public string EMPENM
        {
            get
            {
                return Environments.Instance.CurUser.EntpOprNm;
            }
        }
        /// <summary>
        /// 客户手机号
        /// </summary>
        public string CstCtcTel { get; set; }
        /// <summary>
        /// 交易对手手机号
        /// </summary>
        public string MoveTelNo { get; set; }
        /// <summary>
        /// 客户期望认购场内成交量
        /// </summary>
        public string ExpcMdnIncAmt { get; set; }
        /// <summary>
        /// 法人客户承分销费率
        /// </summary>
        public string IntrBsnFeeRt { get; set; }
        /// <summary>
        /// 我行配额
        /// </summary>
        public string IvsSbsrbAmt { get; set; }
        private string errormsg;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return errormsg;
            }
            set
            {
                Set(() => ErrorMsg, ref errormsg, value);
            }
        }
        private bool cansubmit = true;
        /// <summary>
        /// 是否允许提交至交易平台
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return cansubmit;
            }
            set { Set(() => this.CanSubmit, ref cansubmit, value); }
        }


        private bool allowadd = true;
        /// <summary>
        /// 是否允许新增数据
        /// </summary>
        public bool AllowAdd
        {
            get
            {
                return allowadd;
            }
            set { Set(() => this.AllowAdd, ref allowadd, value); }
        }
        /// <summary>
        /// DataGrid中每行的key
        /// </summary>
        public string Key
        {
            get
            {
                // Composite row key: counterparty name, region code and record ID concatenated
                // with no separator, so "Name", "01" and "77" give "Name0177". Because the name
                // comes from the cache lookup, the key changes if the cache's name for that ID
                // changes.
                return this.FnMkTnOpntNm + this.OrgInstRgonCd + this.SmBsnCtfOfDepQnAncID;
            }
        }
        private string bondcpntpcd;
        /// <summary>
        /// 付息类型
        /// </summary>
        public string BondCpnTpCd
        {
            get { return this.bondcpntpcd; }
            // Stores without a change check and notifies only BondCpnTpCdDesc. BondOvrlYldDesc
            // also depends on this code but is not notified here.
            set
            {
                this.bondcpntpcd = value;
                RaisePropertyChanged("BondCpnTpCdDesc");
            }
        }
        /// <summary>
        /// 付息类型
        /// </summary>
        public string BondCpnTpCdDesc
        {
            get
            {
                string value = string.Empty;
                // An empty code gives empty text. Otherwise the parameter lookup supplies a
                // display name, and when the lookup yields null or empty, the raw code is shown
                // instead.
                if (!string.IsNullOrEmpty(this.BondCpnTpCd))
                {
                    value = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBondCpnTpCd, this.BondCpnTpCd);
                    if (string.IsNullOrEmpty(value))
                    {
                        value = this.BondCpnTpCd;
                    }
                }
                return value;
            }
        }
        private string bondddlntpcd;
        /// <summary>
        /// 期限分类
        /// </summary>
        public string BondDdlnTpCd
        {
            get { return this.bondddlntpcd; }
            set
            {
                this.bondddlntpcd = value;
                RaisePropertyChanged("BondDdlnTpCdDesc");
            }
        }
        /// <summary>
        /// 期限分类
        /// </summary>
        public string BondDdlnTpCdDesc
        {
            get
            {
                string value = string.Empty;
                // Same code-to-name lookup with raw-code fallback as BondCpnTpCdDesc, using the
                // term-category parameter key.
                if (!string.IsNullOrEmpty(this.BondDdlnTpCd))
                {
                    value = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBondDdlnTpCd, this.BondDdlnTpCd);
                    if (string.IsNullOrEmpty(value))
                    {
                        value = this.BondDdlnTpCd;
                    }
                }
                return value;
            }
        }
        private string bondissuprc;
        /// <summary>
        /// 债券发行价格
        /// </summary>
        public string BondIssuPrc
        {
            get { return this.bondissuprc; }
            set
            {
                this.bondissuprc = value;
                RaisePropertyChanged("BondIssuPrcDesc");
            }
        }
        /// <summary>
        /// 债券发行价格
        /// </summary>
        public string BondIssuPrcDesc
        {
            get
            {
                string value = string.Empty;
                double val = 0;
                // Parses with the current culture. Null or unparseable text yields empty rather
                // than zero, and parsed values use the four-decimal format, so "100" shows as
                // 100.0000.
                if (double.TryParse(BondIssuPrc, out val))
                {
                    value = val.ToString(FormatDouble);
                }
                return value;
            }
        }
        private string bondovrlyld;
        /// <summary>
        /// 综合报价收益 新发边际
        /// </summary>
        public string BondOvrlYld
        {
            get { return this.bondovrlyld; }
            set
            {
                this.bondovrlyld = value;
                // BondOvrlYldDesc is notified only when a coupon type is already present; if the
                // yield is set first, this setter raises nothing.
                if (this.BondCpnTpCd != null)
                {
                    RaisePropertyChanged("BondOvrlYldDesc");
                }
            }
        }

        /// <summary>
        /// 综合报价收益 新发边际
        /// </summary>
        public string BondOvrlYldDesc
        {
            get
            {
                string value = string.Empty;
                double val = 0;
                // Coupon type "3": the yield is multiplied by 100 and shown with four decimals, so
                // 0.0325 becomes 3.2500. Text that does not parse is shown as it is.
                if (this.BondCpnTpCd == "3")
                {
                    if (double.TryParse(BondOvrlYld, out val))
                    {
                        value = (val * 100).ToString("###,##0.0000");
                    }
                    else
                    {
                        value = this.BondOvrlYld;
                    }
                }
                else if (this.BondCpnTpCd == "2")
                {
                    // Coupon type "2": shows the base-rate name for BsIRtTpCd followed by the
                    // signed margin from IntArInMrg. A margin of 25 gives name+25, -10 gives
                    // name-10, and 0 gives the name alone. An unparseable margin or an empty name
                    // lookup gives empty text, as does any other coupon type.
                    string rateName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBsIRtTpCd, this.BsIRtTpCd);
                    if (double.TryParse(this.IntArInMrg, out val) && !string.IsNullOrEmpty(rateName))
                    {
                        if (val > 0)
                        {
                            value = rateName + "+" + val.ToString();
                        }
                        else if (val < 0)
                        {
                            value = rateName + val.ToString();
                        }
                        else
                        {
                            value = rateName;
                        }
                    }
                }
                return value;
            }
        }

        private string intpymtfrq;
        /// <summary>
        /// 投放频率
        /// </summary>
        public string IntPymtFrq
        {
            get 
            {
                return intpymtfrq;
            }
            set 
            {
                // Same pattern as the other code fields: store without a change check, then notify
                // only the Desc property.
                intpymtfrq = value;
                RaisePropertyChanged("IntPymtFrqDesc");
            }
        }
        /// <summary>
        /// 投放频率
        /// </summary>
        public string IntPymtFrqDesc
        {
            get
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(this.IntPymtFrq))
                {
                    value = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyIntPymtFrq, this.IntPymtFrq);
                    if (string.IsNullOrEmpty(value))
                    {
                        value = this.IntPymtFrq;
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// BsIRtTpCd and IntArInMrg feed BondOvrlYldDesc for coupon type "2", but they are plain
        /// auto-properties, so setting them raises no notification for that desc.
        /// </summary>
        public string BsIRtTpCd { get; set; }

        public string IntArInMrg { get; set; }

    }

}
