/*
 * Holds one bond bid confirmation row for a WPF view, keeping the raw service fields as plain
 * strings and doubles. Read-only properties derive display values from them on every read:
 * parameter-table names for codes (falling back to the raw code), amounts divided by 10000 when
 * the unit code is "0808", and a status colour. Only IsCheck, OrdrTotWinBidNum,
 * BondInvtBsnPOrrBidNum and WinBidCfmStInd raise change notifications, and WinBidCfmStInd also
 * notifies its description and colour. The other derived properties are not re-announced when
 * their source properties change, so bound views only refresh them on rebinding.
 */
using System;
using GalaSoft.MvvmLight;
using System.Windows.Media;
using Allemex.Common.StaticData;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// 保存债券现券价格返回字段
    /// </summary>
    public class BidConFirm : ObservableObject
    {
        /// <summary>
        /// 选择状态
        /// </summary>
        private bool _ischeck;
        public bool IsCheck
        {
            get { return _ischeck; }
            set
            {
                // MvvmLight's Set assigns the field and raises PropertyChanged only when the new
                // value differs from the current one.
                Set(() => IsCheck, ref _ischeck, value);
            }
        }
        /// <summary>
        /// 债券投资价格ID
        /// </summary>
        public string BondBidInvIssuInfID { set; get; }

        /// <summary>
        /// 客户委托交易记录
        /// </summary>
        public string CstEntrstOrdrRcrdID { set; get; }

        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm { set; get; }

        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShrtNm { set; get; }

        /// <summary>
        /// 期限描述
        /// </summary>
        public string TrmYr { set; get; }

        /// <summary>
        /// 发行量
        /// </summary>
        public string IssuNum { set; get; }

        /// <summary>
        /// 发行量 发行量/10000
        /// </summary>
        public double IssuNumDouble
        {
            get
            {
                // When IssuNum is null or not numeric, TryParse fails and sets the value to 0, so
                // the getter returns 0 rather than throwing; for example, "50000" becomes 5.
                double doubleIssuNum = 0;
                if (double.TryParse(IssuNum, out doubleIssuNum))
                {
                    doubleIssuNum = doubleIssuNum / 10000;
                }
                return doubleIssuNum;
            }
        }

        /// <summary>
        /// 交易包代码
        /// 0806 万元  0808亿元
        /// </summary>
        public string TxnNumUnCd { set; get; }

        /// <summary>
        /// 交易包代码
        /// </summary>
        public string TxnNumUnCdDesc
        {
            get
            {
                string str = string.Empty;
                // Only these two codes have unit text; any other code, including null, gives an
                // empty string.
                if (TxnNumUnCd == "0808")
                {
                    str = "亿元";
                }
                else if (TxnNumUnCd == "0806")
                {
                    str = "万元";
                }
                return str;
            }
        }

        private double ordrtotwinbidnum;
        /// <summary>
        /// 交易包代码
        /// 0806 万元  0808亿元
        /// 显示为万元 当字段为万元时不操作 当为亿元时传入参数除以10000
        /// </summary>
        public double OrdrTotWinBidNum
        {
            get
            {
                // The backing field keeps the value as it was set, and scaling is applied on each
                // read; with TxnNumUnCd "0808" a stored 20000 reads as 2, and with any other code
                // it reads unchanged.
                double ordrtotwinbidnumnew = ordrtotwinbidnum;
                if (TxnNumUnCd == "0808")
                {
                    ordrtotwinbidnumnew = ordrtotwinbidnumnew / 10000;
                }
                return ordrtotwinbidnumnew;
            }
            set
            {
                // The change check compares against the unscaled backing field, not the scaled
                // value the getter returns.
                Set(() => OrdrTotWinBidNum, ref ordrtotwinbidnum, value);
            }
        }

        /// <summary>
        /// 交易场所是否操作 是或否
        /// </summary>
        public string TsInstCd { set; get; }

        /// <summary>
        /// 发行机构偏好ID
        /// </summary>
        public string IssuInsID { set; get; }

        /// <summary>
        /// 发行机构偏好ID
        /// </summary>
        public string IssuInsIDDesc
        {
            get
            {
                // Looks up the display name for the issuer ID in the Issu_Inst_Nm parameter set;
                // when the lookup returns an empty string, the raw ID is shown instead.
                string str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Issu_Inst_Nm, IssuInsID);
                if (str == string.Empty)
                {
                    str = IssuInsID;
                }
                return str;
            }
        }

        /// <summary>
        /// 发行机构商全称
        /// </summary>
        public string IssuInstNm { set; get; }

        /// <summary>
        /// 招标方式
        /// </summary>
        public string DstrMtdCd { set; get; }

        /// <summary>
        /// 招标方式
        /// </summary>
        public string DstrMtdCdDesc
        {
            get
            {
                // Same lookup-then-fallback pattern, using the DstrMtdCd parameter set.
                string str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrMtdCd, DstrMtdCd);
                if (str == string.Empty)
                {
                    str = DstrMtdCd;
                }
                return str;
            }
        }
        /// <summary>
        /// 可分销量退回方式
        /// </summary>
        public string DstrEpsRetMtdCd { set; get; }

        /// <summary>
        /// Starts as an empty string so that reads before any assignment do not return null.
        /// </summary>
        private string _winbidcfmstind = string.Empty;
        /// <summary>
        /// 中标确认状态   0 现场发行中的我行债券  1 实际竞价的中标确认
        /// </summary>
        public string WinBidCfmStInd
        {
            get
            {
                // Turns a null field into an empty string, so callers such as the description and
                // colour getters always receive a non-null value.
                if (_winbidcfmstind == null)
                {
                    _winbidcfmstind = string.Empty;
                }
                return _winbidcfmstind;
            }
            set
            {
                // Null or empty values are ignored, so the status cannot be cleared back to empty
                // through this setter, and assigning the current value raises nothing.
                if (value != _winbidcfmstind && !string.IsNullOrEmpty(value))
                {
                    _winbidcfmstind = value;
                    // The status, its description and its colour all raise a notification.
                    this.RaisePropertyChanged("WinBidCfmStInd");
                    this.RaisePropertyChanged("WinBidCfmStIndDesc");
                    this.RaisePropertyChanged("BidCfmColor");
                }
            }
        }

        /// <summary>
        /// 可分销量退回方式
        /// </summary>
        public string DstrEpsRetMtdCdDesc
        {
            get
            {
                // Same lookup-then-fallback pattern, using the DstrEpsRetMtdCd parameter set.
                string str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.DstrEpsRetMtdCd, DstrEpsRetMtdCd);
                if (str == string.Empty)
                {
                    str = DstrEpsRetMtdCd;
                }
                return str;
            }
        }

        /// <summary>
        /// 交易场所是否操作 是或否
        /// </summary>
        public string TsInstCdDesc
        {
            get
            {
                // Same lookup-then-fallback pattern, using the TsInstCd parameter set.
                string str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, TsInstCd);
                if (str == string.Empty)
                {
                    str = TsInstCd;
                }
                return str;
            }
        }

        /// <summary>
        /// 中标确认状态   0 现场发行中的我行债券  1 实际竞价的中标确认
        /// </summary>
        public string WinBidCfmStIndDesc
        {
            get
            {
                // Same lookup-then-fallback pattern, using the WinBidCfmStInd parameter set; this
                // is refreshed whenever the status setter accepts a new value.
                string str = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.WinBidCfmStInd, WinBidCfmStInd);
                if (str == string.Empty)
                {
                    str = WinBidCfmStInd;
                }
                return str;
            }
        }
        /// <summary>
        /// 中标确认状态颜色   1 红色  其他 绿色
        /// </summary>
        public Color BidCfmColor
        {
            get
            {
                // Calling Equals on the literal tolerates any status value; only "1" gives red,
                // and every other value, including empty, gives green.
                if ("1".Equals(WinBidCfmStInd))
                {
                    return Colors.Red;
                }
                else
                    return Colors.Green;

            }
        }

        /// <summary>
        /// 要转换为万元还是亿元 看TxnNumUnCd 字段
        /// </summary>
        public double BondInvtBsnPOrrBidNum
        {
            get
            {
                // Uses the same rule as OrdrTotWinBidNum, for example a stored 30000 with "0808"
                // reads as 3.
                if (TxnNumUnCd == "0808")//亿 转换为万元
                {
                    return bondInvtBsnPOrrBidNum / 10000;
                }
                else { return bondInvtBsnPOrrBidNum; }
            }
            set
            {
                Set(() => BondInvtBsnPOrrBidNum, ref bondInvtBsnPOrrBidNum, value);
            }
        }

        /// <summary>
        /// Holds the value exactly as set; the 10000 scaling happens only in the getter.
        /// </summary>
        private double bondInvtBsnPOrrBidNum;

        /// <summary>
        /// 投资交易价格
        /// </summary>
        public string BidInvDt { set; get; }
    }
}
