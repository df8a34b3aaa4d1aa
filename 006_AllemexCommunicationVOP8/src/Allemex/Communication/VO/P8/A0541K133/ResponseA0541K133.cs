/*
 * Response body holding three lists of SavePo, InFeeGroupPo and XjlGroupPo records on top of
 * ResponseMsgBodyEntity. No list is created here, so each one is null, not empty, until it is
 * assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
namespace Allemex.Communication.VO.P8.A0541K133 {
	public class ResponseA0541K133 : ResponseMsgBodyEntity {
		private List<SavePo> savePos;
		public List<SavePo> SavePo { get => this.savePos; set => this.savePos = value; }
		private List<InFeeGroupPo> inFeeGroupPos;
		public List<InFeeGroupPo> InFeeGroupPo { get => this.inFeeGroupPos; set => this.inFeeGroupPos = value; }
		private List<XjlGroupPo> xjlGroupPos;
		public List<XjlGroupPo> XjlGroupPo { get => this.xjlGroupPos; set => this.xjlGroupPos = value; }

		public ResponseA0541K133() {
		}
	}
}
