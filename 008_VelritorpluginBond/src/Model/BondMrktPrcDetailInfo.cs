/*
 * Bindable detail record for one bond market quote. It holds bond descriptors, a buy side and a
 * sell side (each with net price, yield, settlement speed, clearing type, accrued interest and
 * full price), and settlement-method and trader contact text. Every property is a string backed by
 * a field and written through the MVVM Light Set helper, which raises PropertyChanged only when
 * the value changes. Nothing is computed, parsed or validated here, so units such as percent or
 * days are whatever the caller stores.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    public class BondMrktPrcDetailInfo:ObservableObject
    {
        #region 属性
        /// <summary>
        /// Placeholder text is shown until a real validity time is assigned. The other fields start
        /// as null.
        /// </summary>
        private string ofrVldTm="- - : - -";
        /// <summary>
        /// 报价有效时间
        /// </summary>
        public string OfrVldTm 
        {
            get
            {
                return ofrVldTm;
            }
            set
            {
                // Set takes the property name from the lambda for the notification and skips the
                // event when the new string equals the stored one.
                Set(() => OfrVldTm, ref ofrVldTm, value);
            }
        }
        /// <summary>
        /// Bond code, stored as given with no lookup.
        /// </summary>
        private string bondCd;
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd 
        {
            get
            {
                return bondCd;
            }
            set
            {
                Set(() => BondCd, ref bondCd, value);
            }
        }
        private string bondNm;
        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondNm 
        {
            get
            {
                return bondNm;
            }
            set
            {
                Set(() => BondNm, ref bondNm, value);
            }
        }
        /// <summary>
        /// Remaining term is kept as text, and no day arithmetic is done here.
        /// </summary>
        private string rsdTrm;
        /// <summary>
        /// 剩余期限（天）
        /// </summary>
        public string RsdTrm 
        {
            get
            {
                return rsdTrm;
            }
            set
            {
                Set(() => RsdTrm, ref rsdTrm, value);
            }
        }
        /// <summary>
        /// Valuation yield is a string, so this class applies no percent scaling.
        /// </summary>
        private string estYldRto;
        /// <summary>
        /// 估值收益率（%）
        /// </summary>
        public string EstYldRto 
        {
            get
            {
                return estYldRto;
            }
            set
            {
                Set(() => EstYldRto, ref estYldRto, value);
            }
        }
        /// <summary>
        /// Coupon rate is stored as given. Unlike BondInfo.FcIntRt, it is not reformatted with P4.
        /// </summary>
        private string fcIntRt;
        /// <summary>
        /// 票面利率（%）
        /// </summary>
        public string FcIntRt 
        {
            get
            {
                return fcIntRt;
            }
            set
            {
                Set(() => FcIntRt, ref fcIntRt, value);
            }
        }
        /// <summary>
        /// Rating description, stored as given.
        /// </summary>
        private string issuInstCrRtgLvDsc;
        /// <summary>
        /// 发行人/主体评级
        /// </summary>
        public string IssuInstCrRtgLvDsc 
        {
            get
            {
                return issuInstCrRtgLvDsc;
            }
            set
            {
                Set(() => IssuInstCrRtgLvDsc, ref issuInstCrRtgLvDsc, value);
            }
        }

        #region 买入
        /// <summary>
        /// Buy-side values are independent of the sell side. No relation, such as full price
        /// equalling net price plus accrued interest, is enforced here.
        /// </summary>
        private string buyNetPrc;
        /// <summary>
        /// 买入净价
        /// </summary>
        public string BuyNetPrc 
        {
            get
            {
                return buyNetPrc;
            }
            set
            {
                Set(() => BuyNetPrc, ref buyNetPrc, value);
            }
        }
        /// <summary>
        /// Buy yield to maturity, stored as display text.
        /// </summary>
        private string buyExpYldRto;
        /// <summary>
        /// 买入到期收益率
        /// </summary>
        public string BuyExpYldRto 
        {
            get
            {
                return buyExpYldRto;
            }
            set
            {
                Set(() => BuyExpYldRto, ref buyExpYldRto, value);
            }

        }
        /// <summary>
        /// Settlement speed is a description string, not a code to be looked up.
        /// </summary>
        private string buyClSpDsc;
        /// <summary>
        /// 买入结算速度
        /// </summary>
        public string BuyClSpDsc 
        {
            get
            {
                return buyClSpDsc;
            }
            set
            {
                Set(() => BuyClSpDsc, ref buyClSpDsc, value);
            }

        }
        /// <summary>
        /// Clearing type is a description string, not a code.
        /// </summary>
        private string buyClrgTpDsc;
        /// <summary>
        /// 买入清算类型
        /// </summary>
        public string BuyClrgTpDsc 
        {
            get
            {
                return buyClrgTpDsc;
            }
            set
            {
                Set(() => BuyClrgTpDsc, ref buyClrgTpDsc, value);
            }

        }

        /// <summary>
        /// Buy-side accrued interest is stored separately from the full price and is not derived
        /// from it.
        /// </summary>
        private string buyAcrInt;

        /// <summary>
        /// 买入应计利息
        /// </summary>
        public string BuyAcrInt 
        {
            get
            {
                return buyAcrInt;
            }
            set
            {
                Set(() => BuyAcrInt, ref buyAcrInt, value);
            }

        }
        /// <summary>
        /// Buy full price, not computed from the net price and accrued interest.
        /// </summary>
        private string buyFullPrc;
        /// <summary>
        /// 买入全价
        /// </summary>
        public string BuyFullPrc 
        {
            get
            {
                return buyFullPrc;
            }
            set
            {
                Set(() => BuyFullPrc, ref buyFullPrc, value);
            }
        }
        #endregion

        #region 卖出
        /// <summary>
        /// Sell-side net price. The sell fields mirror the buy fields one for one.
        /// </summary>
        private string sellNetPrc;
        /// <summary>
        /// 卖出净价
        /// </summary>
        public string SellNetPrc 
        {
            get
            {
                return sellNetPrc;
            }
            set
            {
                Set(() => SellNetPrc, ref sellNetPrc, value);
            }

        }
        /// <summary>
        /// Sell yield to maturity, stored as display text.
        /// </summary>
        private string sellExpYldRto;
        /// <summary>
        /// 卖出到期收益率
        /// </summary>
        public string SellExpYldRto 
        {
            get
            {
                return sellExpYldRto;
            }
            set
            {
                Set(() => SellExpYldRto, ref sellExpYldRto, value);
            }

        }
        /// <summary>
        /// Sell settlement speed description.
        /// </summary>
        private string sellClSpDsc;
        /// <summary>
        /// 卖出结算速度
        /// </summary>
        public string SellClSpDsc 
        {
            get
            {
                return sellClSpDsc;
            }
            set
            {
                Set(() => SellClSpDsc, ref sellClSpDsc, value);
            }

        }
        /// <summary>
        /// Sell clearing type description.
        /// </summary>
        private string sellClrgTpDsc;
        /// <summary>
        /// 卖出清算类型
        /// </summary>
        public string SellClrgTpDsc 
        {
            get
            {
                return sellClrgTpDsc;
            }
            set
            {
                Set(() => SellClrgTpDsc, ref sellClrgTpDsc, value);
            }

        }

        /// <summary>
        /// Sell-side accrued interest, independent of the sell full price.
        /// </summary>
        private string sellAcrInt;

        /// <summary>
        /// 卖出应计利息
        /// </summary>
        public string SellAcrInt 
        {
            get
            {
                return sellAcrInt;
            }
            set
            {
                Set(() => SellAcrInt, ref sellAcrInt, value);
            }

        }
        /// <summary>
        /// Sell full price, not computed here.
        /// </summary>
        private string sellFullPrc;
        /// <summary>
        /// 卖出全价
        /// </summary>
        public string SellFullPrc 
        {
            get
            {
                return sellFullPrc;
            }
            set
            {
                Set(() => SellFullPrc, ref sellFullPrc, value);
            }

        }
        #endregion

        /// <summary>
        /// The settlement method exists only under the Buy prefix in this class, and there is no
        /// sell counterpart.
        /// </summary>
        private string buyStlMeDsc;
        /// <summary>
        /// 交易方式
        /// </summary>
        public string BuyStlMeDsc 
        {
            get
            {
                return buyStlMeDsc;
            }
            set
            {
                Set(() => BuyStlMeDsc, ref buyStlMeDsc, value);
            }

        }

        /// <summary>
        /// The trader's name and phone are held as one combined text value.
        /// </summary>
        private string trdrNmTel;
        /// <summary>
        /// 交易员-手机号
        /// </summary>
        public string TrdrNmTel 
        {
            get
            {
                return trdrNmTel;
            }
            set
            {
                Set(() => TrdrNmTel, ref trdrNmTel, value);
            }

        }

        /// <summary>
        /// Trader email text. The backing field keeps the property's upper-case spelling with a
        /// lower-case first letter.
        /// </summary>
        private string eMAILADRCNTNT;
        /// <summary>
        /// 交易员-邮箱
        /// </summary>
        public string EMAILADRCNTNT 
        {
            get
            {
                return eMAILADRCNTNT;
            }
            set
            {
                Set(() => EMAILADRCNTNT, ref eMAILADRCNTNT, value);
            }
        }
        #endregion
    }
}
