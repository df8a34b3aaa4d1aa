/*
 * Response message body that adds one string property, StatCdNmSbjCharCd, to
 * ResponseMsgBodyEntity; it is null until set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E667
{
    public class ResponseA0551E667 : ResponseMsgBodyEntity
    {
        string statCdNmSbjCharCd;

        public string StatCdNmSbjCharCd { get => statCdNmSbjCharCd; set => statCdNmSbjCharCd = value; }
    }
}
