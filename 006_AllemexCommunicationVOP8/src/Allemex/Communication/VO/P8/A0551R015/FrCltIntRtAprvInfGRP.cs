/*
 * Carries fifteen string values as a plain data object. Each property stores exactly what is
 * assigned and returns it unchanged, so null, empty or padded text passes through as given.
 * Nothing here checks, trims or relates one value to another, and every value is null until it is
 * set.
 */
namespace Allemex.Communication.VO.P8.A0551R015{
	public	class	FrCltIntRtAprvInfGRP	{



		private		string		aprvSN;	
		public	 string AprvSN
		{ 
			set { this.aprvSN = value; } 
			get { return this.aprvSN; }
		}

		


		private		string		aprvPsnID;	
		public	 string AprvPsnID
		{ 
			set { this.aprvPsnID = value; } 
			get { return this.aprvPsnID; }
		}

		


		private		string		aprvPsnNm;	
		public	 string AprvPsnNm
		{ 
			set { this.aprvPsnNm = value; } 
			get { return this.aprvPsnNm; }
		}

		


		private		string		wfExtrpId;	
		/// <summary>
		/// The public name is all upper case while the field uses mixed case, as with WFEXTRPSTNM
		/// and TELTEVANInsNm below. Code that looks up members by name must use the property
		/// spelling, not the field's.
		/// </summary>
		public	 string WFEXTRPID
		{ 
			set { this.wfExtrpId = value; } 
			get { return this.wfExtrpId; }
		}

		


		private		string		wfExtrpStNm;	
		public	 string WFEXTRPSTNM
		{ 
			set { this.wfExtrpStNm = value; } 
			get { return this.wfExtrpStNm; }
		}

		


		private		string		chkPsnWbtInstECD;	
		public	 string ChkPsnWbtInstECD
		{ 
			set { this.chkPsnWbtInstECD = value; } 
			get { return this.chkPsnWbtInstECD; }
		}

		


		private		string		teltevanInsNm;	
		public	 string TELTEVANInsNm
		{ 
			set { this.teltevanInsNm = value; } 
			get { return this.teltevanInsNm; }
		}

		


		private		string		fnMktAprvStCd;	
		public	 string FnMktAprvStCd
		{ 
			set { this.fnMktAprvStCd = value; } 
			get { return this.fnMktAprvStCd; }
		}

		


		private		string		chkOpin;	
		public	 string ChkOpin
		{ 
			set { this.chkOpin = value; } 
			get { return this.chkOpin; }
		}

		


		private		string		hdgAfmRsltDsc;	
		public	 string HdgAfmRsltDsc
		{ 
			set { this.hdgAfmRsltDsc = value; } 
			get { return this.hdgAfmRsltDsc; }
		}

		


		private		string		rskAdtOpin;	
		public	 string RskAdtOpin
		{ 
			set { this.rskAdtOpin = value; } 
			get { return this.rskAdtOpin; }
		}

		


		private		string		pySdDrwSdInd;	
		/// <summary>
		/// The same property name is declared separately on the other two classes here, so each
		/// object holds its own copy of this value.
		/// </summary>
		public	 string PySdDrwSdInd
		{ 
			set { this.pySdDrwSdInd = value; } 
			get { return this.pySdDrwSdInd; }
		}

		


		private		string		ndSplmtMtrlDsc;	
		public	 string NdSplmtMtrlDsc
		{ 
			set { this.ndSplmtMtrlDsc = value; } 
			get { return this.ndSplmtMtrlDsc; }
		}

		


		/// <summary>
		/// The value is kept as raw text and no format is enforced here. Any code that reads it as
		/// a date or time must do its own parsing and handle text that does not parse.
		/// </summary>
		private		string		rtfdDt;	
		public	 string RtfdDt
		{ 
			set { this.rtfdDt = value; } 
			get { return this.rtfdDt; }
		}

		


		private		string		aprvTm;	
		public	 string AprvTm
		{ 
			set { this.aprvTm = value; } 
			get { return this.aprvTm; }
		}

	}
}
