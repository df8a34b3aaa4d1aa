using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H038
{
    /// <summary>입찰참여기준조회 모델
    ///</summary>
    public class ResponseA0541H038 : ResponseMsgBodyEntity
    {
        /// <summary>총인수구분s그룹
        ///</summary>
        public List<DstrAgrmGrpVO> DstrAgrmGrp { get; set; }

        ///<summary>
        ///new A0541H038
        /// </summary>
        public ResponseA0541H038()
        {

        }
    }
}
