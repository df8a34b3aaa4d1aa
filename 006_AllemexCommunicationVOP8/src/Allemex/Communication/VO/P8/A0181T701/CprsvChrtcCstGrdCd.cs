namespace Allemex.Communication.VO.P8.A0181T701
{
    /// <summary>
    /// Deposit transfer record for exchange banking. Account numbers, codes and the withdrawable
    /// amount are kept as strings, so callers must parse the amount themselves and handle empty or
    /// malformed text.
    /// </summary>
    public class CprsvChrtcCstGrdCd
    {
        /// <summary>
        /// 예탁금업무구분코드
        /// </summary>
        public string DepBsnSignTpCd { get; set; }
        /// <summary>
        /// 예탁금보조계좌상태코드
        /// </summary>
        public string DepSubARStCd { get; set; }
        /// <summary>
        /// 예수금계좌번호
        /// </summary>
        public string PnpTfrDepAccNo { get; set; }
        /// <summary>
        /// 이체입금ASP거래고유번호
        /// </summary>
        public string TfrInASPDID { get; set; }
        /// <summary>
        /// 이체입금ASP거래마감년월일
        /// </summary>
        public string TfrInASPDDdlnCd { get; set; }
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 환전코드
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        /// 출금가능금액
        /// </summary>
        public string CrnTfrOutSrplsAmt { get; set; }
    }
}
