namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 현선물포지션별증거금
    /// </summary>
    public class CurPosBydyGRP
    {
        /// <summary>
        /// 상품AR구분코드
        /// </summary>
        public string CmdtyARID { get; set; }

        /// <summary>
        /// FNMK거래방향코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 현실포지션명
        /// </summary>
        public string ActPosNm { get; set; }

        /// <summary>
        /// 포지션평균가격
        /// </summary>
        public string PosAvPrc { get; set; }

        /// <summary>
        /// 평가가격
        /// </summary>
        public string ValtPrc { get; set; }

        /// <summary>
        /// 포지션손익
        /// </summary>
        public string PosPftLoss { get; set; }

        /// <summary>
        /// 비용누적증거금비용
        /// </summary>
        public string CstAcmMrgnFndsCst { get; set; }

        /// <summary>
        /// 개시한도
        /// </summary>
        public string OcpLmt { get; set; }

        /// <summary>
        /// 개시증거금금액
        /// </summary>
        public string OcpMrgnAmt { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 가격단위코드
        /// </summary>
        public string PrcUnCd { get; set; }
    }
}
