namespace Allemex.Communication.VO.P8.A0212D009
{
    /// <summary>
    /// CtrList
    /// </summary>
    public class CtrList
    {
        /// <summary>
        /// 약정관리번호
        /// </summary>
        public string CtrMnulID
        {
            get;
            set;
        }

        /// <summary>
        /// 기본수익증권일련번호
        /// </summary>
        public string ASPDID
        {
            get;
            set;
        }

        /// <summary>
        /// 대출계약계좌일련번호
        /// </summary>
        public string CrLnCtrSN
        {
            get;
            set;
        }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get;
            set;
        }

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm
        {
            get;
            set;
        }

        /// <summary>
        /// 약정금액
        /// </summary>
        public string CtrTAmt
        {
            // The amount is kept as text, so nothing here checks its format or range; callers must
            // parse it themselves before doing any arithmetic.
            get;
            set;
        }

        /// <summary>
        /// 약정개시일자
        /// </summary>
        public string StDt
        {
            // The start date is a plain string, and no date format is enforced at this level.
            get;
            set;
        }

        /// <summary>
        /// 약정만기일자
        /// </summary>
        public string Ddln
        {
            // Like the start date, the maturity date is unchecked text, so ordering against the
            // start date is not guaranteed here.
            get;
            set;
        }

        /// <summary>
        /// 취급점코드
        /// </summary>
        public string TrmUnCd
        {
            get;
            set;
        }

        /// <summary>
        /// 대출한도재사용가능여부
        /// </summary>
        public string LmtRvlInd
        {
            // This flag is a string code rather than a bool, so any value the service sends passes
            // through unchanged.
            get;
            set;
        }

        /// <summary>
        /// 취급직원ID
        /// </summary>
        public string HdlInsID
        {
            get;
            set;
        }

        /// <summary>
        /// 취급직원명
        /// </summary>
        public string HdlInsNm
        {
            get;
            set;
        }

        /// <summary>
        /// 약정ID
        /// </summary>
        public string CtrID
        {
            get;
            set;
        }

        /// <summary>
        /// 약정통화코드
        /// </summary>
        public string CtrCcyCd
        {
            // The currency code travels as text next to the amount and balance, which carry no
            // currency of their own.
            get;
            set;
        }

        /// <summary>
        /// 약정잔액
        /// </summary>
        public string CtrBal
        {
            // The balance is text like the amount, so comparing the two needs parsing first.
            get;
            set;
        }
    }
}
