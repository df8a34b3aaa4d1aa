using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.E0181S421
{
    #region class RequestE0181S421
    /// <summary>
    /// Requests a deposit for one account and currency; TrmDepSeqNo is a string, so leading zeros
    /// are kept as given.
    /// </summary>
    public class RequestE0181S421 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CstAccNo
        /// </summary>
        public string CstAccNo { get; set; } //--고객계정번호

        /// <summary>
        /// CcyCd
        /// </summary>
        public string CcyCd { get; set; } //--통화코드

        /// <summary>
        /// CshExCd
        /// </summary>
        public string CshExCd { get; set; } //--현금교환코드

        /// <summary>
        /// TrmDepSeqNo
        /// </summary>
        public string TrmDepSeqNo { get; set; } //--정기예금순번
    }
    #endregion
}
