/*
 * Defines the A0541K356 request body with three string properties and an empty response body. Both
 * classes derive from the shared message base classes and add no logic of their own.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K356
{
    /// <summary>
    /// 운반업자별할증료계산 request
    /// </summary>
    public class RequestA0541K356 : RequestMsgBodyEntity
    {
        private string carrCorpSrcNm;
        private string lcsCd;
        private string ofrVldTm;

        /// <summary>
        /// The public name FxTnARID reads and writes the field carrCorpSrcNm, so both names refer
        /// to the same value. All three request fields start as null.
        /// </summary>
        public string FxTnARID
        {
            get { return carrCorpSrcNm; }
            set { carrCorpSrcNm = value; }
        }

        /// <summary>
        /// 지역구분코드
        /// </summary>
        public string LCSCd
        {
            get { return lcsCd; }
            set { lcsCd = value; }
        }

        /// <summary>
        /// 제시유효시한
        /// </summary>
        public string OfrVldTm
        {
            get { return ofrVldTm; }
            set { ofrVldTm = value; }
        }
    }

    /// <summary>
    /// 운반업자별할증료계산 response
    /// </summary>
    public class ResponseA0541K356 : ResponseMsgBodyEntity
    {
    }
}
