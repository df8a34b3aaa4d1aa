using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E117
{
    /// <summary>
    /// Class representing the Request RequestMsgBodyEntity that form a part of RequestMsgEntity
    /// </summary>
    public class RequestA0551E117 : RequestMsgBodyEntity
    {

/// <summary>
/// Data element field representing external transination code corresponding to REQ 1584.0
/// </summary>
		
		private string _FxTnARID;
		/// <summary>
		/// Every field is held as a string with no parsing or checks, so the value goes out exactly
		/// as set, and an unset field stays null.
		/// </summary>
		public string FxTnARID { 
		 get{ return _FxTnARID;}
		 set{ _FxTnARID = value;}
		}	

/// <summary>
/// Data element field representing transaction identifier corresponding to REQ 1406.0
/// </summary>
		
		private string _RcrdIdr;
		public string RcrdIdr { 
		 get{ return _RcrdIdr;}
		 set{ _RcrdIdr = value;}
		}	

		/// <summary>
		/// Held as a string like the other fields; nothing here limits it to digits, so any count
		/// must be formatted by the caller.
		/// </summary>
		private string _HQInPrcExecCnt;
		public string HQInPrcExecCnt { 
		 get{ return _HQInPrcExecCnt;}
		 set{ _HQInPrcExecCnt = value;}
		}	
	}
}
