/*
 * Holds the three string inputs of the A0551EA01 request body. Each is a private field behind a
 * plain get/set property with no checks, so whatever is assigned, including null or an empty
 * string, is read back unchanged.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA01
{
    /// <summary>
    /// DEMT1110_위탁체결기업_조회_요청
    /// </summary>
    public class RequestA0551EA01 : RequestMsgBodyEntity
    {
        // 고객ID
        private string cstID;
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            // CstID, OrgInstRgonCd and AprvStCd use the same property names as the WtListGroup
            // rows of the matching response.
            get { return this.cstID; }
            set { this.cstID = value; }
        }
        // 통합은행지역코드
        private string orgInstRgonCd;
        /// <summary>
        /// 통합은행지역코드
        /// </summary>
        public string OrgInstRgonCd
        {
            get { return this.orgInstRgonCd; }
            set { this.orgInstRgonCd = value; }
        }
        // 승인상태코드
        private string aprvStCd;
        /// <summary>
        /// 승인상태코드
        /// </summary>
        public string AprvStCd
        {
            get { return this.aprvStCd; }
            set { this.aprvStCd = value; }
        }
    }
}
