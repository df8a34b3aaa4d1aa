namespace Allemex.Communication.VO.P8.A0541H242
{
	//Response Request Entity Type
	public class ResponseA0541H242 : Msg.ResponseMsgBodyEntity
	{

		//Attributes
		//Cst ID
		private string cstID;


		//Cst Nm
		private string cstNm;


		//Lnd Net Qot
		private string lndNetQot;


		//Bybk Net Qot
		private string bybkNetQot;


		//Attributes properties

		//Cst ID
		public string CstID
		{
			// Echoes the customer field of the response; nothing here checks that it matches the
			// request.
			get { return cstID; }
			set { cstID = value; }
		}


		//Cst Nm
		public string CstNm
		{
			get { return cstNm; }
			set { cstNm = value; }
		}


		//Lnd Net Qot
		public string LndNetQot
		{
			// Quote kept as text; parse it before any arithmetic or comparison.
			get { return lndNetQot; }
			set { lndNetQot = value; }
		}


		//Bybk Net Qot
		public string BybkNetQot
		{
			get { return bybkNetQot; }
			set { bybkNetQot = value; }
		}

	}
}
