/*
 * Holds one group of BondHedgPo records in a list that stays null until a caller assigns one.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541K640
{
	public class BondGroup
	{

		private List<BondHedgPo> bondHedgPo;

		public List<BondHedgPo> BondHedgPo
		{
			get
			{
				return this.bondHedgPo;
			}
			set
			{
				this.bondHedgPo = value;
			}
		}


		public BondGroup()
		{
        }
	}
}
