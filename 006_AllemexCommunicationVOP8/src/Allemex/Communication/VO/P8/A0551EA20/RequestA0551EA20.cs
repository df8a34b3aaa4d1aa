/*
 * Request body for A0551EA20 with two string codes: a money market transaction type and a foreign
 * currency fund transaction category.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA20
{
    public class RequestA0551EA20 : RequestMsgBodyEntity
    {
        /// <remarks>
        /// 자금시장거래유형
        /// </remarks>
        public string FnMktBsnTpCd { get; set; }
        /// <summary>
        /// 외화자금거래구분코드, 
        /// </summary>
        public string FrCltFxTnFndsCharCd { get; set; }
    }
}
