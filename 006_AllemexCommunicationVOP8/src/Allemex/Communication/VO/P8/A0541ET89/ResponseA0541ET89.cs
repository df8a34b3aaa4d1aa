/*
 * Carries the A0541ET89 reply as one PDGRP list of ProcessPdGrp entries, which stays null until
 * assigned.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;

namespace Allemex.Communication.VO.P8.A0541ET89 {
	public class ResponseA0541ET89 : ResponseMsgBodyEntity {
		public List<ProcessPdGrp> PDGRP { get; set; }
	}
}
