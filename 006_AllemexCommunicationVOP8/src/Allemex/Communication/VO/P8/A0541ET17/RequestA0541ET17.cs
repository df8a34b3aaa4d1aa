/*
 * Request body that adds three strings and two lists to RequestMsgBodyEntity. PdGrp holds
 * PdIdGrpVO items from the P1030C012 namespace, and LandNmGrp holds LoginUserVO items from this
 * namespace, each wrapping one EmpeIdLandNm string.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C012;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET17
{
    public class RequestA0541ET17: RequestMsgBodyEntity
    {
        string _cstId;
        string _empeIdLandNm;
        string _entpOprNm;
        /// <summary>
        /// Both list fields start null, so callers must assign a list before adding items to it.
        /// </summary>
        System.Collections.Generic.List<PdIdGrpVO> _pdGrp;
        List<LoginUserVO> _landNmGrp;

        public string CstId { get => _cstId; set => _cstId = value; }
        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
        public string EntpOprNm { get => _entpOprNm; set => _entpOprNm = value; }
        public List<PdIdGrpVO> PdGrp { get => _pdGrp; set => _pdGrp = value; }
        public List<LoginUserVO> LandNmGrp { get => _landNmGrp; set => _landNmGrp = value; }
    }
}
