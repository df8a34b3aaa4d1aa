/*
 * Extends ResponseMsgBodyEntity with four plain string auto-properties which, unlike those in
 * FxtnAthLmtMgt, raise no change notifications when set.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E651
{
    public class ResponseA0551E651 : ResponseMsgBodyEntity
    {
        public string FrCltFnMkTnARID { get; set; }
        public string ExpDt { get; set; }
        public string EBnkgBigAmtLmtAhnStCd { get; set; }
        public string FrCltFxTnPcsgStCd { get; set; }
    }
}
