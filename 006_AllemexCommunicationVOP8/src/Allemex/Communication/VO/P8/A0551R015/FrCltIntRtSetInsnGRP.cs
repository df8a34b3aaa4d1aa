/*
 * Plain data object with thirteen string properties, each a direct get and set over one private
 * field. Every value, including ones a consumer may treat as a number or a code, is kept as raw
 * text. No range, format or numeric check happens here, and each value starts as null.
 */
namespace Allemex.Communication.VO.P8.A0551R015{
	public	class	FrCltIntRtSetInsnGRP	{



		/// <summary>
		/// This property name also appears on the other two classes here, but each class stores it
		/// in its own field.
		/// </summary>
		private		string		pySdDrwSdInd;	
		public	 string PySdDrwSdInd
		{ 
			set { this.pySdDrwSdInd = value; } 
			get { return this.pySdDrwSdInd; }
		}

		


		private		string		stubLoCd;	
		public	 string StubLoCd
		{ 
			set { this.stubLoCd = value; } 
			get { return this.stubLoCd; }
		}

		


		private		string		intIntArMtdCd;	
		public	 string IntIntArMtdCd
		{ 
			set { this.intIntArMtdCd = value; } 
			get { return this.intIntArMtdCd; }
		}

		


		private		string		cmpdIntClMtdCd;	
		public	 string CmpdIntClMtdCd
		{ 
			set { this.cmpdIntClMtdCd = value; } 
			get { return this.cmpdIntClMtdCd; }
		}

		


		private		string		intDPNBt;	
		public	 string IntDPNBt
		{ 
			set { this.intDPNBt = value; } 
			get { return this.intDPNBt; }
		}

		


		private		string		cmpdIntFrqCd;	
		public	 string CmpdIntFrqCd
		{ 
			set { this.cmpdIntFrqCd = value; } 
			get { return this.cmpdIntFrqCd; }
		}

		


		private		string		intArRlCd;	
		public	 string IntArRlCd
		{ 
			set { this.intArRlCd = value; } 
			get { return this.intArRlCd; }
		}

		


		/// <summary>
		/// Any text is accepted here, including empty or non-numeric strings. Whatever reads this
		/// value, or the other day-named properties below, must handle its own conversion and parse
		/// failures.
		/// </summary>
		private		string		pyDayDlayDys;	
		public	 string PyDayDlayDys
		{ 
			set { this.pyDayDlayDys = value; } 
			get { return this.pyDayDlayDys; }
		}

		


		private		string		obsvDlayDys;	
		public	 string ObsvDlayDys
		{ 
			set { this.obsvDlayDys = value; } 
			get { return this.obsvDlayDys; }
		}

		


		private		string		fnMktDlayMchsmCd;	
		public	 string FnMktDlayMchsmCd
		{ 
			set { this.fnMktDlayMchsmCd = value; } 
			get { return this.fnMktDlayMchsmCd; }
		}

		


		private		string		intRtLockDys;	
		public	 string IntRtLockDys
		{ 
			set { this.intRtLockDys = value; } 
			get { return this.intRtLockDys; }
		}

		


		private		string		idxSpclPcsgRefDys;	
		public	 string IdxSpclPcsgRefDys
		{ 
			set { this.idxSpclPcsgRefDys = value; } 
			get { return this.idxSpclPcsgRefDys; }
		}

		


		private		string		newBsIRtRsetDrcCd;	
		public	 string NewBsIRtRsetDrcCd
		{ 
			set { this.newBsIRtRsetDrcCd = value; } 
			get { return this.newBsIRtRsetDrcCd; }
		}

	}
}
