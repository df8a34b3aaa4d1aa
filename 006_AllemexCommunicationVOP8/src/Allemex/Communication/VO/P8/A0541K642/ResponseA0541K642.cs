using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541K642
{
	//Response Request Entity Type
	public class ResponseA0541K642 : Msg.ResponseMsgBodyEntity
	{

		//Attributes
		//Bond Group - Table
		private List<BondGroup> bondGroup;
		

		//Attributes properties

		//Bond Group
		public List<BondGroup> BondGroup
		{
			// Starts as null until set; readers must check for null as well as for an empty list.
			get { return bondGroup; }
			set { bondGroup = value; }
		}



	}
}
