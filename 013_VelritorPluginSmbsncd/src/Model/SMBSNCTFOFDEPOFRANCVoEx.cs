/*
 * Selectable grid row for one offering, holding raw codes, amounts and dates alongside derived
 * Desc properties for display. A change to the margin (coupon type "2") or the composite yield
 * (coupon type "3") is compared with the previous value. That comparison produces a delta in Rate
 * and a colour flag in RateColor, and BondOvrlYldDesc appends the delta as an up or down mark.
 * Selection is gated: IsSelected accepts true only while the status code is "102" and State is
 * CanBeClick. RemainQuantity recomputes State from the remaining amount, and status "103" clears
 * the selection.
 */
using System;
using GalaSoft.MvvmLight;
using Allemex.Core.Extension;
using Allemex.Common.StaticData;
using Allemex.Common.Cache;

namespace Velritor.plugin.Smbsncd.Model
{
    public class SMBSNCTFOFDEPOFRANCVoEx : ObservableObject
    {
        private bool _isselected;
        /// <summary>
        /// Up to two decimals with grouping and no trailing zeros, so 1234.5 shows as 1,234.5 and
        /// 1000 as 1,000; used by the price and amount Desc properties.
        /// </summary>
        private string FormatDouble = "###,##0.##";
        private string FormatDate = "yyyy/MM/dd";
        /// <summary>
        /// 状态.1:可认购；2.不可认购
        /// </summary>
        private int state = 1;
        /// <summary>
        /// 记录主键ID
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }
        private string invtpltfrmpdancstcd;
        /// <summary>
        /// 金融市场承兑投标状态代码
        /// </summary>
        public string InvtPltfrmPDAncStCd
        {
            get { return this.invtpltfrmpdancstcd; }
            // Notifies on every assignment, even of the same value. Status "103" forces the row
            // out of selection, and because the IsSelected setter always accepts false, this takes
            // effect whatever State is.
            set {
                this.invtpltfrmpdancstcd = value;
                RaisePropertyChanged("InvtPltfrmPDAncStCd");
                RaisePropertyChanged("InvtPltfrmPDAncStCdDesc");
                if(invtpltfrmpdancstcd == "103")
                {
                    this.IsSelected = false;
                }
            }
        }
        /// <summary>
        /// 金融市场承兑投标状态代码
        /// </summary>
        public string InvtPltfrmPDAncStCdDesc
        {
            get
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(this.InvtPltfrmPDAncStCd))
                {
                    value = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyInvtPltfrmPDAncStCd, this.InvtPltfrmPDAncStCd);
                    if (string.IsNullOrEmpty(value))
                    {
                        value = this.InvtPltfrmPDAncStCd;
                    }
                }
                return value;
            }
        }
        private string bondcpntpcd;
        /// <summary>
        /// 付息类型
        /// </summary>
        public string BondCpnTpCd
        {
            get { return this.bondcpntpcd; }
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
                // An empty code gives empty text; otherwise the lookup result is used, falling
                // back to the raw code when the lookup is empty.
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
        
        /// <summary>
        /// 债券发行价格
        /// </summary>
        private string bondissuprc;
        public string BondIssuPrc
        {
            get { return this.bondissuprc; }
            set
            {
                this.bondissuprc = value;
                RaisePropertyChanged("BondIssuPrc");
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
                // Parses with the current culture; unparseable text gives empty, and parsed values
                // use the two-decimal grouped format.
                if (double.TryParse(this.BondIssuPrc, out val))
                {
                    value = val.ToString(FormatDouble);
                }
                return value;
            }
        }
        /// <summary>
        /// 期限分类
        /// </summary>
        private string bondddlntpcd;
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
        /// <summary>
        /// 其基准利率类型代码
        /// </summary>
        public string BsIRtTpCd { get; set; }
        
        /// <summary>
        /// 利差(固定/浮动)
        /// </summary>
        private string intarinmrg;
        /// <summary>
        /// 利差
        /// </summary>
        public string IntArInMrg
        {
            get
            {
                return this.intarinmrg;
            }
            set
            {
                // The delta has to be taken before the backing field is overwritten, because it
                // compares the old value with the new one. It is computed only when an earlier
                // non-empty margin exists and the coupon type is "2", so the first assignment
                // leaves Rate and RateColor as they were. Text that fails to parse counts as 0.
                // For example, 15 then 25 gives Rate 10 and RateColor "1", 25 then 20 gives Rate
                // -5 and "2", and numerically equal values give "0".
                if (this.intarinmrg != value)
                {
                    if (!string.IsNullOrEmpty(this.intarinmrg) && this.BondCpnTpCd == "2")
                    {
                        decimal beginVal = 0;
                        decimal.TryParse(this.intarinmrg, out beginVal);
                        decimal endVal = 0;
                        decimal.TryParse(value, out endVal);
                        this.Rate = Math.Round(endVal - beginVal, 2);
                        if(this.Rate > 0)
                        {
                            this.RateColor = "1";
                        }
                        else if (this.Rate < 0)
                        {
                            this.RateColor = "2";
                        }
                        else
                        {
                            this.RateColor = "0";
                        }
                    }
                    this.intarinmrg = value;
                    // The desc is notified only for coupon type "2". Rate has no notification of
                    // its own, so views see the new delta through BondOvrlYldDesc and RateColor.
                    if(this.IntArInMrg != null && this.BondCpnTpCd == "2")
                    {
                        RaisePropertyChanged("BondOvrlYldDesc");
                    }
                }
            }
        }
        /// <summary>
        /// 综合报价收益 新发边际
        /// </summary>
        private string bondovrlyld;
        public string BondOvrlYld
        {
            get { return this.bondovrlyld; }
            set
            {
                if(this.bondovrlyld != value)
                {
                    // Same old-versus-new delta as IntArInMrg, but for coupon type "3" and scaled
                    // by 10000. A change from 0.0325 to 0.0330 is 0.0005, which gives Rate 5 and
                    // RateColor "1".
                    if (!string.IsNullOrEmpty(this.bondovrlyld) && this.BondCpnTpCd == "3")
                    {
                        decimal beginVal = 0;
                        decimal.TryParse(this.bondovrlyld, out beginVal);
                        decimal endVal = 0;
                        decimal.TryParse(value, out endVal);
                        this.Rate = Math.Round((endVal - beginVal) * 10000, 2);
                        if (this.Rate > 0)
                        {
                            this.RateColor = "1";
                        }
                        else if (this.Rate < 0)
                        {
                            this.RateColor = "2";
                        }
                        else
                        {
                            this.RateColor = "0";
                        }
                    }
                    this.bondovrlyld = value;
                    if (this.BondCpnTpCd != null && this.BondCpnTpCd == "3")
                    {
                        RaisePropertyChanged("BondOvrlYldDesc");
                    }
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
                if (this.BondCpnTpCd == "3")
                {
                    if (double.TryParse(this.BondOvrlYld, out val))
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
                    // Same as the ORDRVoEx version except that the margin gets a Bp suffix, so a
                    // margin of 25 gives name+25Bp.
                    string rateName = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyBsIRtTpCd, this.BsIRtTpCd);
                    if (double.TryParse(this.IntArInMrg, out val) && !string.IsNullOrEmpty(rateName))
                    {
                        if (val > 0)
                        {
                            value = rateName + "+" + val.ToString() + "Bp";
                        }
                        else if (val < 0)
                        {
                            value = rateName + val.ToString() + "Bp";
                        }
                        else
                        {
                            value = rateName;
                        }
                    }
                }
                // The last computed Rate is appended whenever it is non-zero and there is text.
                // Rate 10 adds "   ▲10Bp", and Rate -5 adds "   ▼-5Bp", where the minus comes from
                // the number itself. Rate is not reset after display, so the mark stays until a
                // later margin or yield change recomputes it.
                if (this.Rate != 0 && value != string.Empty)//添加上下字符
                {
                    if (this.Rate > 0)
                    {
                        value += "   ▲" + this.Rate + "Bp";
                    }
                    else if (this.Rate < 0)
                    {
                        value += "   ▼" + this.Rate + "Bp";
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// 浮动
        /// </summary>
        public decimal Rate { get; set; }
        /// <summary>
        /// 是否显示彩色
        /// </summary>
        private string ratecolor;
        /// <summary>
        /// "1" marks a rise, "2" a fall and "0" no change; it stays null until a delta is first
        /// computed. Set notifies only when the text actually changes.
        /// </summary>
        public string RateColor
        {
            get
            {
                return this.ratecolor;
            }
            set
            {
                Set(() => this.RateColor, ref this.ratecolor, value);
            }
        }
        /// <summary>
        /// 投放频率
        /// </summary>
        private string intpymtfrq;
        public string IntPymtFrq
        {
            get 
            {
                return intpymtfrq;
            }
            set 
            {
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

        private string cstplnissumaxnum;
        /// <summary>
        /// 客户承分销计划发行总量
        /// </summary>
        public string CstPlnIssuMaxNum
        {
            get { return this.cstplnissumaxnum; }
            set
            {
                this.cstplnissumaxnum = value;
                RaisePropertyChanged("CstPlnIssuMaxNumDesc");
            }
        }

        /// <summary>
        /// 客户承分销计划发行总量
        /// </summary>
        public string CstPlnIssuMaxNumDesc
        {
            get
            {
                string value = string.Empty;
                double val = 0;
                if (double.TryParse(CstPlnIssuMaxNum, out val))
                {
                    value = val.ToString(FormatDouble);
                }
                return value;
            }
        }

        /// <summary>
        /// 客户承分销计划发行总量  可排序
        /// </summary>
        public double CstPlnIssuMaxNumDoubleEx
        {
            // Numeric sort key for the planned amount. Unparseable text gives 0 and negative
            // values are clamped to 0, so such rows sort together with zero.
            get
            {
                double val = 0;
                double.TryParse(CstPlnIssuMaxNum, out val);
                if (val < 0)
                {
                    val = 0;
                }
                return val;
            }
        }
        
        private string brplnissumaxnum;
        /// <summary>
        /// 我行个人承分销计划发行总量
        /// </summary>
        public string BrPlnIssuMaxNum
        {
            get { return this.brplnissumaxnum; }
            set
            {
                this.brplnissumaxnum = value;
                RaisePropertyChanged("BrPlnIssuMaxNumDesc");
            }
        }
        /// <summary>
        /// 我行个人承分销计划发行总量
        /// </summary>
        public string BrPlnIssuMaxNumDesc
        {
            get
            {
                string value = string.Empty;
                double val = 0;
                if (double.TryParse(this.BrPlnIssuMaxNum, out val))
                {
                    value = val.ToString(FormatDouble);
                }
                return value;
            }
        }
        
        /// <summary>
        /// 我行配额
        /// </summary>
        public string IvsSbsrbAmt { get; set; }
        
        private string issudt;
        /// <summary>
        /// 发行日
        /// </summary>
        public string IssuDt 
        {
            get 
            {
                return issudt;
            }
            set
            {
                issudt = value;
                RaisePropertyChanged("IssuDtDesc");
            }
        }
        /// <summary>
        /// 发行日
        /// </summary>
        public string IssuDtDesc
        {
            get
            {
                // Raw date text is reformatted to yyyy/MM/dd by DateTimeExtension with no explicit
                // source format; ValDt, ExDat and FrcstPyDt use the same call.
                return DateTimeExtension.ParseExactValueToStr(this.IssuDt, null, FormatDate);
            }
        }

        private string valdt;
        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDt
        {
            get
            {
                return valdt;
            }
            set
            {
                valdt = value;
                RaisePropertyChanged("ValDtDesc");
            }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDtDesc
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(this.ValDt, null, FormatDate);
            }
        }

        private string exdat;
        /// <summary>
        /// 债券到期日
        /// </summary>
        public string ExDat 
        {
            get 
            {
                return exdat;
            }
            set 
            {
                exdat = value;
                RaisePropertyChanged("ExDatDesc");
            }
        }
        /// <summary>
        /// 债券到期日
        /// </summary>
        public string ExDatDesc
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(this.ExDat, null, FormatDate);
            }
        }

        private string frcstpydt;
        /// <summary>
        /// 预计兑付日期
        /// </summary>
        public string FrcstPyDt
        {
            get
            {
                return frcstpydt;
            }
            set
            {
                frcstpydt = value;
                RaisePropertyChanged("FrcstPyDtDesc");
            }
        }
        /// <summary>
        /// 预计兑付日期
        /// </summary>
        public string FrcstPyDtDesc
        {
            get
            {
                return DateTimeExtension.ParseExactValueToStr(this.FrcstPyDt, null, FormatDate);
            }
        }
        public string EntrstCtOfTm { get; set; }
        /// <summary>
        /// 计划承销额度上限
        /// </summary>
        public string TELTEVANPlnUwrtLot { get; set; }
        /// <summary>
        /// 单标的已认购数量
        /// </summary>
        public string AlrdySbsrbNum { get; set; }
        //***************************CommAttribute*****************
        private string aplytxnnum;
        /// <summary>
        /// 已认购数量
        /// </summary>
        public string AplyTxnNum
        {
            get
            {
                // A missing count is replaced by "0" and kept in the field, so readers always get
                // text.
                if (string.IsNullOrEmpty(this.aplytxnnum))
                {
                    this.aplytxnnum = "0";
                }
                return this.aplytxnnum;
            }
            set
            {
                this.aplytxnnum = value;
            }
        }

        /// <summary>
        /// 五大行增加个投/非个投标志
        /// </summary>
        public string ExpRmndrInd { get; set; }

        private double? remainquantity;
        /// <summary>
        /// 剩余可认购数量
        /// </summary>
        public double? RemainQuantity
        {
            get
            {
                return this.remainquantity;
            }
            set
            {
                // State is re-evaluated only for a changed, non-null value, and never once the row
                // is AlreadyClicked. A remaining amount of zero or less gives CanBeClickNoRemain
                // unless the status is "103"; anything else gives CanBeClick. For example, 0 with
                // status "102" gives CanBeClickNoRemain, after which IsSelected refuses true.
                if (this.remainquantity != value)
                {
                    this.remainquantity = value;
                    if (this.remainquantity != null)
                    {
                        var dblRemain = Convert.ToDouble(this.remainquantity);
                        if (this.State != (int)ProductStatus.AlreadyClicked)
                        {
                            if (dblRemain <= 0 && this.InvtPltfrmPDAncStCd != "103")
                            {
                                this.State = (int)ProductStatus.CanBeClickNoRemain;
                            }
                            else
                            {
                                this.State = (int)ProductStatus.CanBeClick;
                            }
                        }
                    }
                }
                // Notification is raised even when the value did not change.
                this.RaisePropertyChanged(() => this.RemainQuantity);
            }
        }

        /// <summary>
        /// 剩余配额可认购数量
        /// </summary>
        public string CrspdAmt1 { get; set; }

        /// <summary>
        /// 求购交易对手剩余配额可认购数量
        /// </summary>
        public string CrspdAmt2 { get; set; }

        /// <summary>
        /// 记录更新时间
        /// </summary>
        public string RcrdUdtDtTm { get; set; }

        public DateTime RcrdUdtDtTmTime
        {
            get
            {
                DateTime dt = DateTime.MinValue;
                // Expects exactly 14 digits in yyyyMMddHHmmss form; null or any other text leaves
                // DateTime.MinValue, which sorts before every parsed time.
                DateTime.TryParseExact(this.RcrdUdtDtTm, "yyyyMMddHHmmss", new System.Globalization.CultureInfo("zh-CN", true), System.Globalization.DateTimeStyles.None, out dt);
                return dt;
            }

        }

        public int Sort { get; set; }
        /// <summary>
        /// 选中:默认为不选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._isselected;
            }
            set
            {
                // A request to select is dropped without notification unless the status is "102"
                // and State is CanBeClick. Deselecting is always accepted, which the status "103"
                // handling in InvtPltfrmPDAncStCd depends on.
                if (value)
                {
                    if (this.InvtPltfrmPDAncStCd == "102" && this.State == (int)ProductStatus.CanBeClick)
                    {
                        Set(() => this.IsSelected, ref this._isselected, value);
                    }
                }
                else
                {
                    Set(() => this.IsSelected, ref this._isselected, value);
                }
            }
        }

        public int State
        {
            get
            {
                return state;
            }
            set
            {
                // Set raises notification only when the number changes.
                Set(() => this.State, ref this.state, value);
            }
        }
    }
}
