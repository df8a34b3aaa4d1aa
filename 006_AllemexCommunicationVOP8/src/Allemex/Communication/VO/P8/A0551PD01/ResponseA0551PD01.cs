/*
 * Response message body carrying MULTITENANCYID, BUSNDATE, LclTxnTm and three more fields. Every
 * field is a string, so any date or time values arrive here unparsed.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551PD01
{
    /// <summary>
    /// ResponseA0551PD01.cs
    /// 执行日状态
    /// </summary>
    public class ResponseA0551PD01 : ResponseMsgBodyEntity
    {

        public string MULTITENANCYID { get; set; }

        public string Bfr1OprgDayPrd { get; set; }

        public string BUSNDATE { get; set; }

        public string LclTxnTm { get; set; }

        public string PrmtInd { get; set; }

        public string RUNUSER { get; set; }

    }
}
