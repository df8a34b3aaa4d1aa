/*
 * Carries one row of seven strings that ResponseA0551PF15 collects in FwdNStdGroup. Every property
 * is a bare field read or write with no parsing, trimming or validation, so values leave exactly
 * as they were set. Each field starts as null because the class has no constructor logic. It
 * matches FwdStdInfo field for field, except that it has no TrmCd.
 */
namespace Allemex.Communication.VO.P8.A0551PF15
{
    /// <summary>
    /// FwdNStdInfo
    /// </summary>
    public class FwdNStdInfo
    {
        /// <summary>
        /// 가치일자
        /// </summary>
        private string valDt;

        /// <summary>
        /// 가치일자
        /// </summary>
        public string ValDt
        {
            get
            {
                // Returns null until a value is assigned; a caller that needs ValDt as a date has
                // to parse the text itself.
                return this.valDt;
            }

            set
            {
                this.valDt = value;
            }
        }

        /// <summary>
        /// 환율고시일자
        /// </summary>
        private string exDat;

        /// <summary>
        /// 환율고시일자
        /// </summary>
        public string ExDat
        {
            get
            {
                return this.exDat;
            }

            set
            {
                this.exDat = value;
            }
        }

        /// <summary>
        /// 기간일수
        /// </summary>
        private string trmDys;

        /// <summary>
        /// 기간일수
        /// </summary>
        public string TrmDys
        {
            get
            {
                // TrmDys is stored as text, so a value such as "30" comes back as the string "30",
                // and any arithmetic on it needs a parse first; null or an empty string passes
                // through untouched.
                return this.trmDys;
            }

            set
            {
                this.trmDys = value;
            }
        }

        /// <summary>
        /// 매입스왑포인트번호
        /// </summary>
        private string buySwpPtNum;

        /// <summary>
        /// 매입스왑포인트번호
        /// </summary>
        public string BuySwpPtNum
        {
            get
            {
                // The buy and sell swap point fields are independent, and nothing here keeps them
                // consistent with each other or with CstBuyPrc and CstSellPrc.
                return this.buySwpPtNum;
            }

            set
            {
                this.buySwpPtNum = value;
            }
        }

        /// <summary>
        /// 매도스왑포인트번호
        /// </summary>
        private string sellSwpPtNum;

        /// <summary>
        /// 매도스왑포인트번호
        /// </summary>
        public string SellSwpPtNum
        {
            get
            {
                return this.sellSwpPtNum;
            }

            set
            {
                this.sellSwpPtNum = value;
            }
        }

        /// <summary>
        /// 고객매입가격
        /// </summary>
        private string cstBuyPrc;

        /// <summary>
        /// 고객매입가격
        /// </summary>
        public string CstBuyPrc
        {
            get
            {
                return this.cstBuyPrc;
            }

            set
            {
                // Assigning null clears the stored price with no fallback value, so a later read
                // returns null.
                this.cstBuyPrc = value;
            }
        }

        /// <summary>
        /// 고객매도가격
        /// </summary>
        private string cstSellPrc;

        /// <summary>
        /// 고객매도가격
        /// </summary>
        public string CstSellPrc
        {
            get
            {
                return this.cstSellPrc;
            }

            set
            {
                this.cstSellPrc = value;
            }
        }
    }
}
