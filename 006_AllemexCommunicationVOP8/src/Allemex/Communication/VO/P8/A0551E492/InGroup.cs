using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E492
{
	/// <summary>
	/// Input value object for a currency conversion request. The amount and exchange rate are text,
	/// so this class never checks them as numbers.
	/// </summary>
	public class InGroup
	{
		#region Private Properties
		private string spotMdlCnvrCcyCd; // SpotMdlCnvrCcyCd
		private string fnMkCnCcy1Amt; // FnMkCnCcy1Amt
		private string cshExStCd; // CshExStCd
		private string fwdMdlCnvrCcyCd; // FwdMdlCnvrCcyCd
		/// <summary>
		/// The rate is held as text and passed on unchanged. Whoever converts it to a number
		/// chooses the culture and precision.
		/// </summary>
		private string cnrtExRt; // CnrtExRt
		/// <summary>
		/// The flag is a plain string rather than a bool, so any value the peer sends is kept as
		/// is.
		/// </summary>
		private string usedInd; // UsedInd
		#endregion Private Properties

		#region Public Properties

		/** @property SpotMdlCnvrCcyCd, type: string */
		public string SpotMdlCnvrCcyCd {
			get {return spotMdlCnvrCcyCd; }
			set { spotMdlCnvrCcyCd = value; }
		}

		/** @property FnMkCnCcy1Amt, type: string */
		public string FnMkCnCcy1Amt {
			get {return fnMkCnCcy1Amt; }
			set { fnMkCnCcy1Amt = value; }
		}

		/** @property CshExStCd, type: string */
		public string CshExStCd {
			get {return cshExStCd; }
			set { cshExStCd = value; }
		}

		/** @property FwdMdlCnvrCcyCd, type: string */
		public string FwdMdlCnvrCcyCd {
			get {return fwdMdlCnvrCcyCd; }
			set { fwdMdlCnvrCcyCd = value; }
		}

		/** @property CnrtExRt, type: string */
		public string CnrtExRt {
			get {return cnrtExRt; }
			set { cnrtExRt = value; }
		}

		/** @property UsedInd, type: string */
		public string UsedInd {
			get {return usedInd; }
			set { usedInd = value; }
		}

		#endregion Public Properties

		/// <summary>
		/// A parameterless constructor lets the object be built first and filled property by
		/// property, and leaves all fields null until they are set.
		/// </summary>
		public InGroup() {

		}
	}
}
