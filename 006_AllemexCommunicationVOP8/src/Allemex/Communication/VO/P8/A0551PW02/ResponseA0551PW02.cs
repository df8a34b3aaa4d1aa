/*
 * Response body for A0551PW02 that carries a single string date field.
 */
namespace Allemex.Communication.VO.P8.A0551PW02
{
    public class ResponseA0551PW02 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 起息日期
        /// </summary>
        public string SDDt { get; set; }
    }
}
