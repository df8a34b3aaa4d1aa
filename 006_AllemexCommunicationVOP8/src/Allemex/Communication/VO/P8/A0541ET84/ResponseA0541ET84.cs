/*
 * Carries the A0541ET84 reply on ResponseMsgBodyEntity: six strings plus two lists whose item
 * types, CmdtyARGrpVO and ProcessLimitVO, come in through the A0541ET14 and A0541ET17 namespace
 * imports.
 */
using System.Collections.Generic;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8.A0541ET14;
using Allemex.Communication.VO.P8.A0541ET17;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET84 {
	public class ResponseA0541ET84 : ResponseMsgBodyEntity {
		public string StmAhnId { get; set; }
		public string CstId { get; set; }
		public string CstNm { get; set; }
		public string EntpOprNm { get; set; }
		public string PdId { get; set; }
		public string PdNm { get; set; }
		public List<CmdtyARGrpVO> CmdtyArGrp { get; set; }
		public List<ProcessLimitVO> LimitGrp { get; set; }
	}
}
