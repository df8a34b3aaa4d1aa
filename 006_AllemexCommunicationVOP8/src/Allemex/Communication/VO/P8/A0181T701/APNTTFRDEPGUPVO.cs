namespace Allemex.Communication.VO.P8.A0181T701
{
    /*     
         * 거래소뱅킹-출금가능금액 조회
         * P8 > '이체출금' 출금가능금액 
         */
    public class APNTTFRDEPGUPVO
    {
        /// <summary>
        /// 출금가능금액
        /// </summary>
        public string CrnTfrOutSrplsAmt { get; set; }
    }
}
