/*
 * Holds four string values, each stored and returned unchanged through its property. SmyActBal and
 * SmyFrzAmt are not computed from other records in this class, so they hold only what the caller
 * assigns.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Allemex.Communication.VO.P8.A0181T701;

namespace Allemex.Communication.VO.P8.A0181T701
{
    public class FMTDT701SUMAMTGUP1
    {
		private string _ccyCd;
		private string _cshExCd;
		private string _smyActBal;
		private string _smyFrzAmt;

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

		public string SmyActBal

		{

			get

			{

				return _smyActBal;

			}

			

			set

			{

				_smyActBal = value;

			}

		}

		public string SmyFrzAmt

		{

			get

			{

				return _smyFrzAmt;

			}

			

			set

			{

				_smyFrzAmt = value;

			}

		}

		

		/// <summary>
		/// Sets nothing, so all four values read null until assigned.
		/// </summary>
		public FMTDT701SUMAMTGUP1()

		{

			

		}

    }
}
