namespace Allemex.Communication.VO.P8.A0551EA18
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매E합부E정결과I회 Response
    /// </summary> 
    public class ResponseA0551EA18 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// 요청전문ID번호
        /// </summary> 
        public string RqsMsgIDNo { get; set; }


    }
}
