/*
 * Adds seven string values to whatever RequestMsgBodyEntity provides, each stored and returned
 * unchanged through its property. StDt and EdDt are never compared or validated, so an empty, null
 * or reversed range passes through as given. TrmDepSeqNo, CcyCd, CshExCd and DepAccStCd match
 * property names on FMTDT701SUBARGUP1.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0181T701
{
    public class RequestA0181T701 : RequestMsgBodyEntity
    {
        private string _cstAccNo;
		private string _trmDepSeqNo;
		private string _ccyCd;
		private string _cshExCd;
		private string _depAccStCd;
		private string _stDt;
		private string _edDt;

		public string CstAccNo

		{

			get

			{

				return _cstAccNo;

			}

			

			set

			{

				_cstAccNo = value;

			}

		}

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

		public string StDt

		{

			get

			{

				return _stDt;

			}

			

			set

			{

				_stDt = value;

			}

		}

		public string EdDt

		{

			get

			{

				return _edDt;

			}

			

			set

			{

				_edDt = value;

			}

		}

		

		/// <summary>
		/// Sets nothing, so every property, including CstAccNo, is null until assigned.
		/// </summary>
		public RequestA0181T701()

		{

			

		}

    }
}
