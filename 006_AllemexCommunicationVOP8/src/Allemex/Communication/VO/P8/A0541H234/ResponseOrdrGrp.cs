namespace Allemex.Communication.VO.P8.A0541H234
{
    /// <summary>
    /// One fund transaction order row. Every field is a string, including dates, amounts and codes,
    /// so this class does no parsing or range checks, and callers convert as needed.
    /// </summary>
    public class ResponseOrdrGrp
    {
        /// <summary>
        /// 펀드명
        /// </summary> 
        public string FneName
        {
            get;
            set;
        }

        /// <summary>
        /// 설정원본거래레코드ID
        /// </summary> 
        public string FndsTxnOrdrRcrdID
        {
            get;
            set;
        }

        /// <summary>
        /// 설정중국단위
        /// </summary> 
        public string EnqySrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// 위탁원본제출일
        /// </summary>
        public string EntrstCtOfTm
        {
            // Held as text, so the date format is whatever the message carries.
            get;
            set;
        }

        /// <summary>
        /// 설정원본거래상태코드
        /// </summary> 
        public string FndsTxnOrdrStCd
        {
            // The status code is stored raw, and no set of allowed values is enforced here.
            get;
            set;
        }

        /// <summary>
        /// 펀드금융시장방향코드
        /// </summary> 
        public string FnMkTnDrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// 거래자ID
        /// </summary> 
        public string TrdrID
        {
            get;
            set;
        }

        /// <summary>
        /// 거래자이름
        /// </summary>
        public string TrdrNm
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
        /// 고객이름
        /// </summary>
        public string CstNm
        {
            get;
            set;
        }

        /// <summary>
        /// 펀드금융시장옵션ID
        /// </summary>
        public string FnMkTnOpntID
        {
            get;
            set;
        }

        /// <summary>
        /// 펀드금융시장옵션명
        /// </summary>
        public string FnMkTnOpntNm
        {
            get;
            set;
        }

        /// <summary>
        /// 펀드금융시장품종코드
        /// </summary> 
        public string FnMkTnVrtyCd
        {
            get;
            set;
        }

        /// <summary>
        /// 청산구분코드
        /// </summary> 
        public string ClSpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 활성화구매일
        /// </summary>
        public string ActPrchDys
        {
            get;
            set;
        }

        /// <summary>
        /// 가치일
        /// </summary>
        public string ValDt
        {
            // The value and expiry dates are independent strings, and nothing checks that expiry
            // follows the value date.
            get;
            set;
        }

        /// <summary>
        /// 만료일
        /// </summary>
        public string ExDat
        {
            get;
            set;
        }

        /// <summary>
        /// 사원명
        /// </summary>
        public string EMPENM
        {
            get;
            set;
        }

        /// <summary>
        /// 설정거래확인처리설명
        /// </summary>
        public string FndsTxnCfmPrcDsc
        {
            get;
            set;
        }

        /// <summary>
        /// 펀드거래확인처리금액
        /// </summary>
        public string FndsTxnCfmAmt
        {
            // The amount stays a string, so its precision is whatever the message sent. Read it
            // together with CcyCd when converting.
            get;
            set;
        }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd
        {
            // The currency code is not checked against any list.
            get;
            set;
        }

        /// <summary>
        /// 위탁사자본거래유형코드
        /// </summary>
        public string CpCtTpCd
        {
            get;
            set;
        }


        public string OrgInstRgonCd
        {
            get;
            set;
        }
    }
}
