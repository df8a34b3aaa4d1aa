/*
 * Carries one row of eight strings that ResponseA0551PF15 collects in FwdStdGroup. It has the same
 * seven properties as FwdNStdInfo plus a leading TrmCd, and each property is a plain field get/set
 * with no conversion or checks. All fields start as null, so a row that is only partly filled
 * reports null for whatever was not assigned.
 */
namespace Allemex.Communication.VO.P8.A0551PF15
{
    /// <summary>
    /// FwdStdInfo
    /// </summary>
    public class FwdStdInfo
    {
        /// <summary>
        /// 환금액리스트구분코드
        /// </summary>
        private string trmCd;

        /// <summary>
        /// 환금액리스트구분코드
        /// </summary>
        public string TrmCd
        {
            get
            {
                // TrmCd is the only member FwdStdInfo has beyond FwdNStdInfo, so code that handles
                // both row types alike has to account for it here.
                return this.trmCd;
            }

            set
            {
                this.trmCd = value;
            }
        }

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
                return this.valDt;
            }

            set
            {
                // Stores the string as given with no date format enforced, so any text, including
                // an empty string, is accepted.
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
                return this.trmDys;
            }

            set
            {
                // TrmDys is text, so "7" and "07" are kept as different values and compare unequal
                // as strings.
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
                // Customer prices are strings, so a value such as "1234.50" keeps its exact
                // characters, including the trailing zero, until a caller parses it.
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
