using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E106
{
    /// <summary>
    /// Class representing the Request RequestMsgBodyEntity that form a part of RequestMsgEntity
    /// </summary>
    public class RequestA0551E106 : RequestMsgBodyEntity
    {

/// <summary>
/// Data element field representing receiving/sending institution transaction code corresponding to REQ 1764.0
/// </summary>
		
		private string _ShrctTnArID;
		/// <summary>
		/// Like the other request body, both fields are plain strings sent as set, with no length
		/// or content checks.
		/// </summary>
		public string ShrctTnArID { 
		 get{ return _ShrctTnArID;}
		 set{ _ShrctTnArID = value;}
		}	

/// <summary>
/// Data element field representing applicant message contents description corresponding to REQ 2146.0
/// </summary>
		
		private string _MsgCntrDsc;
		/// <summary>
		/// Free message text from the applicant; its length and character set are not limited here.
		/// </summary>
		public string MsgCntrDsc { 
		 get{ return _MsgCntrDsc;}
		 set{ _MsgCntrDsc = value;}
		}	
	}
}
