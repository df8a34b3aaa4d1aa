namespace Allemex.Communication.VO.P8.A0551C401
{
    /// <summary>
    /// Input record for one commodity, series or variety entry. Every field is a string with no
    /// default, so any field left unset stays null.
    /// </summary>
    public class VogrpsIn
    {
        private string _CmdtyARVrtyID;
        /// <summary>
        /// (재화/시리즈/변종) ID
        /// </summary>
        public string CmdtyARVrtyID{get{return _CmdtyARVrtyID;}set{_CmdtyARVrtyID = value;}}
        private string _ASPDTpCD;
        /// <summary>
        /// AS PD 유형 코드
        /// </summary>
        public string ASPDTpCD{get{return _ASPDTpCD;}set{_ASPDTpCD = value;}}
        /// <summary>
        /// Direction codes are passed through as strings and nothing here checks them against a set
        /// of allowed values.
        /// </summary>
        private string _FnMkTnDrcCd;
        /// <summary>
        /// 금융 시장 거래 방향 코드
        /// </summary>
        public string FnMkTnDrcCd{get{return _FnMkTnDrcCd;}set{_FnMkTnDrcCd = value;}}		
        private string _BulkCmdtyApvlSlTxnNum;
        /// <summary>
        /// 벌크 재화 승인 매도 거래 번호
        /// </summary>
        public string BulkCmdtyApvlSlTxnNum{get{return _BulkCmdtyApvlSlTxnNum;}set{_BulkCmdtyApvlSlTxnNum = value;}}
        private string _TxnVrtyNm;
        /// <summary>
        /// 거래 변종 명
        /// </summary>
        public string TxnVrtyNm{get{return _TxnVrtyNm;}set{_TxnVrtyNm = value;}}
        private string _WghtUnCd;
        /// <summary>
        /// 무게 단위 코드
        /// </summary>
        public string WghtUnCd{get{return _WghtUnCd;}set{_WghtUnCd = value;}}
    }
}
