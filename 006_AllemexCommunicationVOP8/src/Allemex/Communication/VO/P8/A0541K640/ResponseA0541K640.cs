/*
 * Response body whose BondGroup list nests BondHedgPo lists two levels deep. The outer list starts
 * as null, not as an empty list.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K640
{
	public class ResponseA0541K640 : ResponseMsgBodyEntity
	{

		private List<BondGroup> bondGroup;

		public List<BondGroup> BondGroup
		{
			get
			{
				return this.bondGroup;
			}
			set
			{
				this.bondGroup = value;
			}
		}


		public ResponseA0541K640()
		{
        }
	}
}
