using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET70
{
    /// <summary>
    /// 잔액계좌그룹 응답배열
    /// </summary>
    public class BalAccInfGrpVO : ObservableObject
    {
        /// <summary>
        /// Backing fields for the four properties that notify the screen; the other properties are
        /// auto-properties and raise no change notification.
        /// </summary>
        private string accNm;
        private string accId;
        private string ccycdVal;
        private string cshexCdVal;

        /// <summary>
        /// 상품식별ID
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 계좌명
        /// </summary>
        public string Acc_Nm
        {
            get { return accNm; }
            // Set raises PropertyChanged only when the new value differs from the stored one, so
            // assigning the same name again does not refresh the screen.
            set { Set(() => Acc_Nm, ref accNm, value); }
        }

        /// <summary>
        /// 계좌 ID
        /// </summary>
        public string AccID
        {
            get { return accId; }
            // Notifies like Acc_Nm; the request classes spell this field AccID as well, but this
            // class uses Acc_Nm where they use AccNm.
            set { Set(() => AccID, ref accId, value); }
        }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }


        /// <summary>
        /// 현금교환코드
        /// </summary>
        public string CshExCd { get; set; }


        /// <summary>
        /// 예금계좌잔액
        /// </summary>
        public string DepAcBa { get; set; }

        /// <summary>
        /// 가용잔액
        /// </summary>
        public string AvlBal { get; set; }

        /// <summary>
        /// 개설기관채번명
        /// </summary>
        public string OpInChnFlNm { get; set; }

        #region FML 에 없는 추가 프로퍼티
        /// <summary>
        /// 통화코드
        /// </summary>
        [JsonIgnore]
        public string CcycdVal
        {
            get { return ccycdVal; }
            // Display copy of the currency code, kept apart from the transmitted CcyCd; changing
            // CcyCd alone does not update the screen.
            set { Set(() => CcycdVal, ref ccycdVal, value); }
        }

        /// <summary>
        /// 현금교환코드
        /// </summary>
        [JsonIgnore]
        public string CshexCdVal
        {
            get { return cshexCdVal; }
            // Display copy of the cash exchange code; it is excluded from JSON, so it is never
            // sent or read from the server.
            set { Set(() => CshexCdVal, ref cshexCdVal, value); }
        }

        /// <summary>
        /// 고객ID
        /// </summary>
        [JsonIgnore]
        public string CstId { get; set; }
        #endregion
    }
}
