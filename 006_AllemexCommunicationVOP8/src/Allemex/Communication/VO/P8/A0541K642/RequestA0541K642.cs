namespace Allemex.Communication.VO.P8.A0541K642
{
	//Request Request Entity Type
	public class RequestA0541K642 : Msg.RequestMsgBodyEntity
	{

		//Attributes
		//Bond Code
		private string bondCd;


		//Mkt Code
		private string mktCd;


		//Financial Market Impact CD
		private string fnMkImtECD;


		////Attributes properties

		//Bond Code
		public string BondCd
		{
			// Stored as given with no trimming or check, so null or empty goes into the request as
			// it is.
			get { return bondCd; }
			set { bondCd = value; }
		}


		//Mkt Code
		public string MktCd
		{
			get { return mktCd; }
			set { mktCd = value; }
		}


		//Financial Market Impact CD
		public string FnMkImtECD
		{
			get { return fnMkImtECD; }
			set { fnMkImtECD = value; }
		}

	}
}
