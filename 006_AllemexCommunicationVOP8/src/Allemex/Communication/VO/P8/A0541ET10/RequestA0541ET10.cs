/*
 * Carries the body of a second request type, extending RequestMsgBodyEntity with string fields and
 * three lists of nested entries. It reuses CtfPo and CrtPsnInfo from the A0541ET09 namespace and
 * RelaCoPo from A0541ET13, so a change to those classes alters this request as well as
 * RequestA0541ET09. Unlike RequestA0541ET09, it has a TrdrId property and lacks the name,
 * salutation and credit fields. Every property is a plain pass-through with no validation.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET13;

namespace Allemex.Communication.VO.P8.A0541ET10
{
	public class RequestA0541ET10 : RequestMsgBodyEntity
	{
		private string _TrdrId;

		private string _ExtUsrPost;

		private string _TrdrIdntRlId;

		private string _CtyrgonCd;

		private string _MoveTelno;

		private string _WrkTelno;

		private string _EmailAdr;

		private string _P9FileIndxNo;

		private List<RelaCoPo> _RelaCoGrp;

		private List<CtfPo> _CtfGrp;

		private List<CrtPsnInfo> _CrtPsnInf;

		/// <summary>
		/// Stored apart from the EmpeIdLandNm of each CrtPsnInfo entry, and nothing keeps the two
		/// in step.
		/// </summary>
		private string _EMPEIDLANDNM;

		public string TrdrId
		{
			get
			{
				return _TrdrId;
			}
			set
			{
				_TrdrId = value;
			}
		}

		public string ExtUsrPost
		{
			get
			{
				return _ExtUsrPost;
			}
			set
			{
				_ExtUsrPost = value;
			}
		}

		public string TrdrIdntRlId
		{
			get
			{
				return _TrdrIdntRlId;
			}
			set
			{
				_TrdrIdntRlId = value;
			}
		}

		public string CtyrgonCd
		{
			get
			{
				return _CtyrgonCd;
			}
			set
			{
				_CtyrgonCd = value;
			}
		}

		public string MoveTelno
		{
			get
			{
				return _MoveTelno;
			}
			set
			{
				_MoveTelno = value;
			}
		}

		public string WrkTelno
		{
			get
			{
				return _WrkTelno;
			}
			set
			{
				_WrkTelno = value;
			}
		}

		public string EmailAdr
		{
			get
			{
				return _EmailAdr;
			}
			set
			{
				_EmailAdr = value;
			}
		}

		public string P9FileIndxNo
		{
			get
			{
				return _P9FileIndxNo;
			}
			set
			{
				_P9FileIndxNo = value;
			}
		}

		public List<RelaCoPo> RelaCoGrp
		{
			get
			{
				return _RelaCoGrp;
			}
			set
			{
				_RelaCoGrp = value;
			}
		}

		public List<CtfPo> CtfGrp
		{
			get
			{
				return _CtfGrp;
			}
			set
			{
				_CtfGrp = value;
			}
		}

		public List<CrtPsnInfo> CrtPsnInf
		{
			get
			{
				return _CrtPsnInf;
			}
			set
			{
				_CrtPsnInf = value;
			}
		}

		public string EMPEIDLANDNM
		{
			get
			{
				return _EMPEIDLANDNM;
			}
			set
			{
				_EMPEIDLANDNM = value;
			}
		}

		/// <summary>
		/// Creates no lists, so RelaCoGrp, CtfGrp and CrtPsnInf stay null until a caller assigns
		/// them.
		/// </summary>
		public RequestA0541ET10()
		{
		}
	}
}
