/*
 * Holds a further group of request fields as plain strings, plus a list of nested RoleId objects.
 * None of the properties has a JsonProperty attribute, so the JSON keys come from the property
 * names, including the all-caps PID, and follow any naming strategy the serializer uses.
 */
using System.Collections.Generic;

namespace Allemex.Communication.Msg
{
	public class RequestMsgBodyCom2
	{
		public RequestMsgBodyCom2()
		{
		}
		
		
		private string blngInstNm;
		
		public string BlngInstNm {
			get
			{
				return blngInstNm;
			}
			set
			{
				blngInstNm = value;
			}
		}
		
		private string lctInstLvl;
		
		public string LctInstLvl {
			get
			{
				return lctInstLvl;
			}
			set
			{
				lctInstLvl = value;
			}
		}
		
		private string empeNm;
		
		public string EmpeNm {
			get
			{
				return empeNm;
			}
			set
			{
				empeNm = value;
			}
		}
		
		private string pID;
		
		public string PID {
			get
			{
				return pID;
			}
			set
			{
				pID = value;
			}
		}

		/// <summary>
		/// RlIds serializes as an array of objects, each with a single RlId key, for example
		/// [{"RlId":"a"},{"RlId":"b"}]; it is null until assigned, not an empty list.
		/// </summary>
		private List<RoleId> rlIds;

		public List<RoleId> RlIds
		{
			get
			{
				return rlIds;
			}
			set
			{
				rlIds = value;
			}
		}
		
		private string empeIdLandNm ;
		
		public string EmpeIdLandNm {
			get
			{
				return empeIdLandNm;
			}
			set
			{
				empeIdLandNm = value;
			}
		}
		
		private string entpOprNm ;
		
		public string EntpOprNm {
			get
			{
				return entpOprNm;
			}
			set
			{
				entpOprNm = value;
			}
		}
		
		private string cstId;
		
		public string CstId {
			get
			{
				return cstId;
			}
			set
			{
				cstId = value;
			}
		}
		
		private string cstNm;
		
		public string CstNm {
			get
			{
				return cstNm;
			}
			set
			{
				cstNm = value;
			}
		}

		public class RoleId
		{

			private string rlId;

			public string RlId
			{
				get
				{
					return rlId;
				}
				set
				{
					rlId = value;
				}
			}
		}
	}
}
