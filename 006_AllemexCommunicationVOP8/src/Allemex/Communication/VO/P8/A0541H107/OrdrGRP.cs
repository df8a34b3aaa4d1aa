/*
 * Plain string holder pairing an order record ID with a success indicator and message text; it has
 * no logic.
 */
using Allemex.Communication.VO.P8.A0541H108;

namespace Allemex.Communication.VO.P8.A0541H107
{
    public class OrdrGRP
    {
        public string SmBsnCtfOfDOrdrRcrdID { get; set; } // '사업자협약콘텍ID',
        public string MnpltScsInd { get; set; } // '복수가입성공여부',
        public string MsgRpInfDsc { get; set; } // '메시지전문정보내용'
    }
}
