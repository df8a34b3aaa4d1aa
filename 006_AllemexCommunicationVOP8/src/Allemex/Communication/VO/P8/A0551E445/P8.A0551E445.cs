using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E445
{
    /// <summary>
    ///     응답메시지 바디를 표현한다.
    /// </summary>
    public class ResponseA0551E445 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///     고객 환 약정 ID
        /// </summary>
        public string FxTnARID { get; set; }

        /// <summary>
        ///     평가일자
        /// </summary>
        public string SDDt { get; set; }

        /// <summary>
        ///     매도금액
        /// </summary>
        public string DlAm { get; set; }

        /// <summary>
        ///     인도통화코드
        /// </summary>
        public string DlvCcyCd { get; set; }

        /// <summary>
        ///     환매도권리 통화코드
        /// </summary>
        public string FxBySlDrwCcyCd { get; set; }

        /// <summary>
        ///     환매도의무 통화코드
        /// </summary>
        public string FxBySlDepCcyCd { get; set; }

        /// <summary>
        ///     환매도권리 금액
        /// </summary>
        public string FxBySlDrwAmt { get; set; }

        /// <summary>
        ///     환매도의무 금액
        /// </summary>
        public string FxBySlDepAmt { get; set; }
    }
}
