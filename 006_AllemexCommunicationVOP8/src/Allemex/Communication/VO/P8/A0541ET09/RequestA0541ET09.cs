/*
 * Carries the body of a registration request, extending RequestMsgBodyEntity with string fields
 * plus three lists of nested entries. Callers fill it through plain properties, and no member
 * checks, trims or converts any value. The three list properties start out null, because neither
 * the field declarations nor the constructor create them, so a caller must assign a list before
 * adding entries. CtfPo and CrtPsnInfo come from this namespace, while RelaCoPo is imported from
 * the A0541ET13 namespace.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET13;

namespace Allemex.Communication.VO.P8.A0541ET09
{
	/// <summary>법인, 고객 정보 등록요청</summary>
	public class RequestA0541ET09 : RequestMsgBodyEntity
	{
		private string _EntpOprNm;

		private string _UsrNmCpaFullnm;

		private string _IdvNmSalutCd;

		private string _ExtUsrPost;

		private string _CrdtTpcd;

		private string _CrdtNo;

		/// <summary>
		/// Kept separately from the TrdrIdntRlId inside each CrtPsnInfo entry, and nothing copies
		/// one into the other.
		/// </summary>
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
		/// Independent of CrtPsnInfo.EmpeIdLandNm, so setting one does not change the other.
		/// </summary>
		private string _EMPEIDLANDNM;

		public string EntpOprNm
		{
			get
			{
				return _EntpOprNm;
			}
			set
			{
				_EntpOprNm = value;
			}
		}

		public string UsrNmCpaFullnm
		{
			get
			{
				return _UsrNmCpaFullnm;
			}
			set
			{
				_UsrNmCpaFullnm = value;
			}
		}

		public string IdvNmSalutCd
		{
			get
			{
				return _IdvNmSalutCd;
			}
			set
			{
				_IdvNmSalutCd = value;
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

		public string CrdtTpcd
		{
			get
			{
				return _CrdtTpcd;
			}
			set
			{
				_CrdtTpcd = value;
			}
		}

		public string CrdtNo
		{
			get
			{
				return _CrdtNo;
			}
			set
			{
				_CrdtNo = value;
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
		/// Leaves every field null, including the three lists.
		/// </summary>
		public RequestA0541ET09()
		{
		}
	}
}
