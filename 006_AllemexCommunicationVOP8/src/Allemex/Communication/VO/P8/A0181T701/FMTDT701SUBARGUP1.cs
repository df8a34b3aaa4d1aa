/*
 * Holds one record of 29 string values, each kept in a private field and read or written unchanged
 * through a matching public property. No property parses, trims or checks its value, so amount-,
 * date- and rate-like entries such as OpnAccAmt, OpnAccValDt and OpnAccIntRt stay in whatever text
 * form the caller supplies. The constructor sets nothing, so every property reads null until it is
 * assigned.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Allemex.Communication.VO.P8.A0181T701;

namespace Allemex.Communication.VO.P8.A0181T701
{
    public class FMTDT701SUBARGUP1
    {
		/// <summary>
		/// Backing fields start as null and none is readonly, so any code holding the object can
		/// overwrite any value at any time.
		/// </summary>
		private string _trmDepSeqNo;
		private string _depArID;
		private string _aspdID;
		private string _aspdDitmID;
		private string _aspdAsbVNo;
		private string _fndsUseCd;
		private string _cstAccNoNm;
		private string _depBsPDTpCd;
		private string _depTrmCd;
		private string _dpBkInNo;
		private string _billCtCd;
		private string _billNo;
		private string _medmStCd;
		private string _depBsnSignTpCd;
		private string _tfrDepCtCd;
		private string _depAccStCd;
		private string _depAcFrzInd;
		private string _depAmtFrzInd;
		private string _ccyCd;
		private string _cshExCd;
		/// <summary>
		/// Amount-like values are strings; code that needs arithmetic must parse them itself and
		/// deal with null or empty text, since nothing in this class does.
		/// </summary>
		private string _opnAccAmt;
		private string _acBa;
		private string _depAvlBal;
		private string _acmAlrdyDrwIntAmt;
		/// <summary>
		/// Date-like values carry no enforced format, so comparing them as text only orders them
		/// correctly if every value uses the same fixed-width layout.
		/// </summary>
		private string _opnAccValDt;
		private string _dpstSetExDat;
		private string _tfrDepValDt;
		private string _cycIntArExDat;
		private string _opnAccIntRt;

		/// <summary>
		/// Shares its name with RequestA0181T701.TrmDepSeqNo, but the two properties are
		/// independent; copying a value from a request into this record is left to the caller.
		/// </summary>
		public string TrmDepSeqNo

		{

			get

			{

				return _trmDepSeqNo;

			}

			

			set

			{

				_trmDepSeqNo = value;

			}

		}

		public string DepArID

		{

			get

			{

				return _depArID;

			}

			

			set

			{

				_depArID = value;

			}

		}

		public string ASPDID

		{

			get

			{

				return _aspdID;

			}

			

			set

			{

				_aspdID = value;

			}

		}

		public string ASPDDitmID

		{

			get

			{

				return _aspdDitmID;

			}

			

			set

			{

				_aspdDitmID = value;

			}

		}

		public string ASPDAsbVNo

		{

			get

			{

				return _aspdAsbVNo;

			}

			

			set

			{

				_aspdAsbVNo = value;

			}

		}

		public string FndsUseCd

		{

			get

			{

				return _fndsUseCd;

			}

			

			set

			{

				_fndsUseCd = value;

			}

		}

		public string CstAccNoNm

		{

			get

			{

				return _cstAccNoNm;

			}

			

			set

			{

				_cstAccNoNm = value;

			}

		}

		public string DepBsPDTpCd

		{

			get

			{

				return _depBsPDTpCd;

			}

			

			set

			{

				_depBsPDTpCd = value;

			}

		}

		public string DepTrmCd

		{

			get

			{

				return _depTrmCd;

			}

			

			set

			{

				_depTrmCd = value;

			}

		}

		public string DpBkInNo

		{

			get

			{

				return _dpBkInNo;

			}

			

			set

			{

				_dpBkInNo = value;

			}

		}

		public string BillCtCd

		{

			get

			{

				return _billCtCd;

			}

			

			set

			{

				_billCtCd = value;

			}

		}

		public string BillNo

		{

			get

			{

				return _billNo;

			}

			

			set

			{

				_billNo = value;

			}

		}

		public string MedmStCd

		{

			get

			{

				return _medmStCd;

			}

			

			set

			{

				_medmStCd = value;

			}

		}

		public string DepBsnSignTpCd

		{

			get

			{

				return _depBsnSignTpCd;

			}

			

			set

			{

				_depBsnSignTpCd = value;

			}

		}

		public string TfrDepCtCd

		{

			get

			{

				return _tfrDepCtCd;

			}

			

			set

			{

				_tfrDepCtCd = value;

			}

		}

		public string DepAccStCd

		{

			get

			{

				return _depAccStCd;

			}

			

			set

			{

				_depAccStCd = value;

			}

		}

		public string DepAcFrzInd

		{

			get

			{

				return _depAcFrzInd;

			}

			

			set

			{

				_depAcFrzInd = value;

			}

		}

		public string DepAmtFrzInd

		{

			get

			{

				return _depAmtFrzInd;

			}

			

			set

			{

				_depAmtFrzInd = value;

			}

		}

		/// <summary>
		/// CcyCd and CshExCd also appear on FMTDT701SUMAMTGUP1 and RequestA0181T701, yet no code
		/// here keeps them in step.
		/// </summary>
		public string CcyCd

		{

			get

			{

				return _ccyCd;

			}

			

			set

			{

				_ccyCd = value;

			}

		}

		public string CshExCd

		{

			get

			{

				return _cshExCd;

			}

			

			set

			{

				_cshExCd = value;

			}

		}

		public string OpnAccAmt

		{

			get

			{

				return _opnAccAmt;

			}

			

			set

			{

				_opnAccAmt = value;

			}

		}

		public string AcBa

		{

			get

			{

				return _acBa;

			}

			

			set

			{

				_acBa = value;

			}

		}

		public string DepAvlBal

		{

			get

			{

				return _depAvlBal;

			}

			

			set

			{

				_depAvlBal = value;

			}

		}

		public string AcmAlrdyDrwIntAmt

		{

			get

			{

				return _acmAlrdyDrwIntAmt;

			}

			

			set

			{

				_acmAlrdyDrwIntAmt = value;

			}

		}

		public string OpnAccValDt

		{

			get

			{

				return _opnAccValDt;

			}

			

			set

			{

				_opnAccValDt = value;

			}

		}

		public string DpstSetExDat

		{

			get

			{

				return _dpstSetExDat;

			}

			

			set

			{

				_dpstSetExDat = value;

			}

		}

		public string TfrDepValDt

		{

			get

			{

				return _tfrDepValDt;

			}

			

			set

			{

				_tfrDepValDt = value;

			}

		}

		public string CycIntArExDat

		{

			get

			{

				return _cycIntArExDat;

			}

			

			set

			{

				_cycIntArExDat = value;

			}

		}

		/// <summary>
		/// Like every other property here, the setter accepts any string, including null or empty,
		/// and the getter returns exactly what was stored.
		/// </summary>
		public string OpnAccIntRt

		{

			get

			{

				return _opnAccIntRt;

			}

			

			set

			{

				_opnAccIntRt = value;

			}

		}

		

		/// <summary>
		/// The empty parameterless constructor lets code create the object first and fill
		/// properties one by one or through an object initializer.
		/// </summary>
		public FMTDT701SUBARGUP1()

		{

			

		}

    }
}
