/*
 * One entry of message content made of four strings, collected in a list by ResponseA0541ET32; its
 * SwtcCdVal shares its name with a RequestA0541ET32 field.
 */
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0541ET32
{
    public class EdaMsgCntntVO
    {
        public string EdaMsgCntnt { get; set; }
        public string LastUdtOprgDay { get; set; }
        public string MsgId { get; set; }
        public string SwtcCdVal { get; set; }

      

    }
    
}
