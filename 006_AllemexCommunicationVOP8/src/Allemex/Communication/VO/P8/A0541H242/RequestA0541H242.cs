namespace Allemex.Communication.VO.P8.A0541H242
{
	//Request Request Entity Type
	public class RequestA0541H242 : Msg.RequestMsgBodyEntity
	{

		//Attributes
		//Cst ID
		private string cstID;


		//Cst Nm
		private string cstNm;


		//EMP ID_LAN_NM
		private string empEIdLanDNm;


		//EMP_NM
		private string empENm;


		//PDID
		private string pdId;


		////Attributes properties

		//Cst ID
		public string CstID
		{
			// Sent unchanged; an empty or null ID goes out as it is.
			get { return cstID; }
			set { cstID = value; }
		}


		//Cst Nm
		public string CstNm
		{
			get { return cstNm; }
			set { cstNm = value; }
		}


		//EMP ID_LAN_NM
		public string EMPEIDLANDNM
		{
			// The property name differs in spelling from its field; renaming it changes the
			// serialized name if the default naming is used.
			get { return empEIdLanDNm; }
			set { empEIdLanDNm = value; }
		}


		//EMP_NM
		public string EMPENM
		{
			get { return empENm; }
			set { empENm = value; }
		}


		//PDID
		public string PDID
		{
			get { return pdId; }
			set { pdId = value; }
		}

	}
}
