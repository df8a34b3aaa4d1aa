using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0052IQ01
{
    /// <summary>
    /// 투자성향정보조회(금융소비자용)
    /// </summary>
    public class RequestA0052IQ01 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 대상유형코드
        /// </summary>
        public string MnpltTpCd
        {
            get;
            // The target type code is free text here, and no set of allowed values is checked.
            set;
        }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get;
            // The customer ID and quick search ID are both optional strings, and neither is
            // required by this class.
            set;
        }

        /// <summary>
        /// 퀵조회ID
        /// </summary>
        public string QrSrchID
        {
            get;
            set;
        }
    }
}
