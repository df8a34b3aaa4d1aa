using Allemex.Communication.VO.P8.A0541ET70;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET67
{
    /// <summary>
    /// 한도 그룹 VO
    /// </summary>
    public class LimitGrpVO
    {
            /// <summary>
            /// 연동규칙ID
            /// </summary>
            public string OprRlId { get; set; }

            /// <summary>
            /// 연동규칙명
            /// </summary>
            public string MnpltRlNm { get; set; }

            /// <summary>
            /// 적용처리부문ID
            /// </summary>
            public string AprsUnitId { get; set; }

            /// <summary>
            /// 적용값
            /// </summary>
            public string ArgNval { get; set; }
    }
}
