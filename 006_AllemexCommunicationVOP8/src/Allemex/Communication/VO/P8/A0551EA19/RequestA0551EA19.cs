/*
 * Request body with five string values. Deriving from RequestMsgBodyEntity lets it be passed
 * wherever that base type is expected, and its own properties add no checks.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551EA19;
namespace Allemex.Communication.VO.P8.A0551EA19
{
	public class RequestA0551EA19 : RequestMsgBodyEntity
	{
		private string _cstID;

		private string _iPNm;

		private string _txnTrID;

		private string _aplyEmpeNm;

		private string _rqsMsgIDNo;

		public string CstID
		{
			get
			{
				return _cstID;
			}
			set
			{
				_cstID = value;
			}
		}

		public string IPNm
		{
			get
			{
				return _iPNm;
			}
			set
			{
				_iPNm = value;
			}
		}

		public string TxnTrID
		{
			get
			{
				return _txnTrID;
			}
			set
			{
				_txnTrID = value;
			}
		}

		public string AplyEmpeNm
		{
			get
			{
				return _aplyEmpeNm;
			}
			set
			{
				_aplyEmpeNm = value;
			}
		}

		public string RqsMsgIDNo
		{
			get
			{
				return _rqsMsgIDNo;
			}
			set
			{
				_rqsMsgIDNo = value;
			}
		}

		/// <summary>
		/// Leaves every field null, so callers set the values they need before the request is used.
		/// </summary>
		public RequestA0551EA19()
		{
		}
	}
}
