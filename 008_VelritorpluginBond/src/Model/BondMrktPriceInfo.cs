/*
 * Bindable row for a bond quote list. It holds a display number, the quote record id, bond code
 * and name, announcement status, buy and sell net price, yield, settlement speed and clearing
 * type, settlement method, validity time and trader name. Each property except InsnRcrdID is
 * backed by a field and raises PropertyChanged through Set when its value changes. InsnRcrdID is
 * an auto-property with no notification, so a binding does not see later changes to it.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    public class BondMrktPriceInfo:ObservableObject
    {
        #region 属性
        /// <summary>
        /// An int that stays 0 until a row number is assigned. Setting the same number again raises
        /// no event.
        /// </summary>
        private int disNo;
        /// <summary>
        /// 序号
        /// </summary>
        public int DisNo
        {
            get
            {
                return disNo;
            }
            set
            {
                Set(() => DisNo, ref disNo, value);
            }
        }
        /// <summary>
        /// 涌现机构对公债券报价编号
        /// </summary>
        public string InsnRcrdID { get; set; }
        /// <summary>
        /// Bond code shown in the row.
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
        /// <summary>
        /// Bond short name shown in the row.
        /// </summary>
        private string bondShrtNm;
        /// <summary>
        /// 债券名称
        /// </summary>
        public string BondShrtNm 
        {
            get
            {
                return bondShrtNm;
            }
            set
            {
                Set(() => BondShrtNm, ref bondShrtNm, value);
            }

        }
        /// <summary>
        /// Announcement status is kept as raw text. No parameter lookup is done here, unlike the
        /// Desc properties of BondInfo.
        /// </summary>
        private string ancSt;
        /// <summary>
        /// 是否公告
        /// </summary>
        public string AncSt 
        {
            get
            {
                return ancSt;
            }
            set
            {
                Set(() => AncSt, ref ancSt, value);
            }

        }
        /// <summary>
        /// This row has no accrued interest or full price. Those appear only in
        /// BondMrktPrcDetailInfo.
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
        /// Buy yield is stored as text with no percent scaling.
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
        /// Buy settlement speed description.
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
        /// Buy clearing type description.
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
        /// Sell-side net price, mirroring the buy field.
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
        /// Sell yield is stored as text.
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
        /// Settlement method for the row. Here it is named without a Buy prefix, unlike the detail
        /// record.
        /// </summary>
        private string stlMeDsc;
        /// <summary>
        /// 交易方式
        /// </summary>
        public string StlMeDsc 
        {
            get
            {
                return stlMeDsc;
            }
            set
            {
                Set(() => StlMeDsc, ref stlMeDsc, value);
            }

        }
        /// <summary>
        /// Starts null, unlike the detail record, which starts with a placeholder string.
        /// </summary>
        private string ofrVldTm;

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
                Set(() => OfrVldTm, ref ofrVldTm, value);
            }

        }
        /// <summary>
        /// Trader name only. The detail record instead holds name and phone together.
        /// </summary>
        private string trdrNm;

        /// <summary>
        /// 涌现交易员-姓名
        /// </summary>
        public string TrdrNm 
        {
            get
            {
                return trdrNm;
            }

            set
            {
                Set(() => TrdrNm, ref trdrNm, value);
            }
        }
        #endregion
    }
}
