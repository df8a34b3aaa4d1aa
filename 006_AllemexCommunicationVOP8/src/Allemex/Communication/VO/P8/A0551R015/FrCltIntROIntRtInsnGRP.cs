/*
 * Holds eight string values as a plain data object with no behaviour. Each public property reads
 * and writes its own private field, with no checks, conversion or link between properties. A new
 * instance starts with every value null until a caller sets it.
 */
namespace Allemex.Communication.VO.P8.A0551R015{
	public	class	FrCltIntROIntRtInsnGRP	{



		/// <summary>
		/// The same property name also appears on the other two classes here. Each class has its
		/// own field, so setting this one leaves the others unchanged.
		/// </summary>
		private		string		pySdDrwSdInd;	
		public	 string PySdDrwSdInd
		{ 
			set { this.pySdDrwSdInd = value; } 
			get { return this.pySdDrwSdInd; }
		}

		


		private		string		pdPrd;	
		public	 string PDPrd
		{ 
			set { this.pdPrd = value; } 
			get { return this.pdPrd; }
		}

		


		private		string		fnMktIntRtTpCd;	
		public	 string FnMktIntRtTpCd
		{ 
			set { this.fnMktIntRtTpCd = value; } 
			get { return this.fnMktIntRtTpCd; }
		}

		


		private		string		fnMktIntRt;	
		public	 string FnMktIntRt
		{ 
			set { this.fnMktIntRt = value; } 
			get { return this.fnMktIntRt; }
		}

		


		private		string		fnMktFixIR;	
		public	 string FnMktFixIR
		{ 
			set { this.fnMktFixIR = value; } 
			get { return this.fnMktFixIR; }
		}

		


		private		string		acMns;	
		public	 string AcMns
		{ 
			set { this.acMns = value; } 
			get { return this.acMns; }
		}

		


		private		string		ftIRFctrFctr;	
		public	 string FtIRFctrFctr
		{ 
			set { this.ftIRFctrFctr = value; } 
			get { return this.ftIRFctrFctr; }
		}

		


		private		string		ftIRNm;	
		public	 string FtIRNm
		{ 
			set { this.ftIRNm = value; } 
			get { return this.ftIRNm; }
		}

	}
}
