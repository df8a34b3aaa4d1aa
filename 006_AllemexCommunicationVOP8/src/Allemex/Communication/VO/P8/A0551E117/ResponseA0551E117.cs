using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E117
{
    /// <summary>
    /// Class representing the Response ResponseMsgBodyEntity that form a part of ResponseMsgEntity
    /// </summary>
    public class ResponseA0551E117 : ResponseMsgBodyEntity
    {

/// <summary>
/// Data element field representing external transination code corresponding to REQ 1584.0
/// </summary>
		
		private string _FxTnARID;
		/// <summary>
		/// Carries the same external transaction code as the request field of the same name, so a
		/// reply can be matched to its request.
		/// </summary>
		public string FxTnARID { 
		 get{ return _FxTnARID;}
		 set{ _FxTnARID = value;}
		}	

		private string _FnMkTnTpCd;
		public string FnMkTnTpCd { 
		 get{ return _FnMkTnTpCd;}
		 set{ _FnMkTnTpCd = value;}
		}	

/// <summary>
/// Data element field representing drawee account number corresponding to REQ 321.0
/// </summary>
		
		private string _DstlDrwAccNo;
		public string DstlDrwAccNo { 
		 get{ return _DstlDrwAccNo;}
		 set{ _DstlDrwAccNo = value;}
		}	

/// <summary>
/// Data element field representing remittee account corresponding to REQ 358.0
/// </summary>
		
		private string _DstlDepAccNo;
		public string DstlDepAccNo { 
		 get{ return _DstlDepAccNo;}
		 set{ _DstlDepAccNo = value;}
		}	

/// <summary>
/// Data element field representing KWT currency code corresponding to REQ 291.0
/// </summary>
		
		private string _FrCltFxTnDstlDrwCcyCd;
		public string FrCltFxTnDstlDrwCcyCd { 
		 get{ return _FrCltFxTnDstlDrwCcyCd;}
		 set{ _FrCltFxTnDstlDrwCcyCd = value;}
		}	

/// <summary>
/// Data element field representing remittance currency corresponding to REQ 1250.0
/// </summary>
		
		private string _FrCltFxTnDstlDepCcyCd;
		public string FrCltFxTnDstlDepCcyCd { 
		 get{ return _FrCltFxTnDstlDepCcyCd;}
		 set{ _FrCltFxTnDstlDepCcyCd = value;}
		}	

/// <summary>
/// Data element field representing drawee currency to KWT corresponding to REQ 294.0
/// </summary>
		
		private string _FrCltFxTnDstlDrwAmt;
		/// <summary>
		/// Amounts and rates are strings, so any decimal places, sign or padding come from the host
		/// text and are never normalised here.
		/// </summary>
		public string FrCltFxTnDstlDrwAmt { 
		 get{ return _FrCltFxTnDstlDrwAmt;}
		 set{ _FrCltFxTnDstlDrwAmt = value;}
		}	

/// <summary>
/// Data element field representing remittee amount corresponding to REQ 359.0
/// </summary>
		
		private string _FrCltFxTnDstlDepAmt;
		/// <summary>
		/// This amount is in the remittance currency, and the drawee amount above is in the drawee
		/// currency, so the two are not directly comparable.
		/// </summary>
		public string FrCltFxTnDstlDepAmt { 
		 get{ return _FrCltFxTnDstlDepAmt;}
		 set{ _FrCltFxTnDstlDepAmt = value;}
		}	

/// <summary>
/// Data element field representing acquisition/sell of foreign exchange during cross currency transaction (numeric, signed, 13.0)
/// </summary>
		
		private string _FrCltFxTnCstDstlPrc;
		/// <summary>
		/// Described as signed 13.0, so the text may carry a minus sign and has no fractional
		/// digits; a numeric parse should allow for both.
		/// </summary>
		public string FrCltFxTnCstDstlPrc { 
		 get{ return _FrCltFxTnCstDstlPrc;}
		 set{ _FrCltFxTnCstDstlPrc = value;}
		}	

/// <summary>
/// Data element field representing settlement code corresponding to REQ 1913.0
/// </summary>
		
		private string _SmyCd;
		public string SmyCd { 
		 get{ return _SmyCd;}
		 set{ _SmyCd = value;}
		}	

/// <summary>
/// Data element field representing transaction identifier corresponding to REQ 1406.0
/// </summary>
		
		private string _TxnTrID;
		public string TxnTrID { 
		 get{ return _TxnTrID;}
		 set{ _TxnTrID = value;}
		}	

/// <summary>
/// Data element field representing recommendation identifier corresponding to REQ 1810.0
/// </summary>
		
		private string _RvwTrID;
		public string RvwTrID { 
		 get{ return _RvwTrID;}
		 set{ _RvwTrID = value;}
		}	

/// <summary>
/// Data element field representing transaction identifier corresponding to REQ 1406.0
/// </summary>
		
		private string _AhnTrID;
		public string AhnTrID { 
		 get{ return _AhnTrID;}
		 set{ _AhnTrID = value;}
		}	

/// <summary>
/// Data element field representing transaction/payment/remittance date corresponding to REQ 336.0
/// </summary>
		
		private string _TxnDt;
		/// <summary>
		/// Date and time arrive as two separate strings, so combining them into one timestamp is
		/// left to the caller.
		/// </summary>
		public string TxnDt { 
		 get{ return _TxnDt;}
		 set{ _TxnDt = value;}
		}	

/// <summary>
/// Data element field representing transaction/payment/remittance time corresponding to REQ 337.0
/// </summary>
		
		private string _TxnTm;
		public string TxnTm { 
		 get{ return _TxnTm;}
		 set{ _TxnTm = value;}
		}	

/// <summary>
/// Data element field representing cross currency transaction application date corresponding to REQ 1586.0
/// </summary>
		
		private string _ValDt;
		public string ValDt { 
		 get{ return _ValDt;}
		 set{ _ValDt = value;}
		}	

/// <summary>
/// Data element field representing deliver date corresponding to REQ 1902.0
/// </summary>
		
		private string _DstlDlvDt;
		public string DstlDlvDt { 
		 get{ return _DstlDlvDt;}
		 set{ _DstlDlvDt = value;}
		}	

/// <summary>
/// Data element field representing FX deal type code corresponding to REQ 2163.0
/// </summary>
		
		private string _FXPrcDetrModCd;
		public string FXPrcDetrModCd { 
		 get{ return _FXPrcDetrModCd;}
		 set{ _FXPrcDetrModCd = value;}
		}	

/// <summary>
/// Data element field representing spot buying rate corresponding to REQ 1841.0
/// </summary>
		
		private string _SpotBuyPrc;
		/// <summary>
		/// Buying and selling rates are separate fields, and nothing here checks that one is below
		/// the other.
		/// </summary>
		public string SpotBuyPrc { 
		 get{ return _SpotBuyPrc;}
		 set{ _SpotBuyPrc = value;}
		}	

/// <summary>
/// Data element field representing spot sell rate corresponding to REQ 1840.0
/// </summary>
		
		private string _SpotSellPrc;
		public string SpotSellPrc { 
		 get{ return _SpotSellPrc;}
		 set{ _SpotSellPrc = value;}
		}	

/// <summary>
/// Data element field representing IP Name corresponding to REQ 2063.0
/// </summary>
		
		private string _IPNm;
		public string IPNm { 
		 get{ return _IPNm;}
		 set{ _IPNm = value;}
		}	

/// <summary>
/// Data element field representing transaction journal ID corresponding to REQ 1819.0
/// </summary>
		
		private string _TxnJrnlId;
		public string TxnJrnlId { 
		 get{ return _TxnJrnlId;}
		 set{ _TxnJrnlId = value;}
		}	

/// <summary>
/// Data element field representing date (yymmdd) corresponding to REQ 1225.0
/// </summary>
		
		private string _LclYrMoDay;
		/// <summary>
		/// Described as yymmdd, a six-character date with a two-digit year, so turning it into a
		/// full date needs a century rule from the caller.
		/// </summary>
		public string LclYrMoDay { 
		 get{ return _LclYrMoDay;}
		 set{ _LclYrMoDay = value;}
		}	

/// <summary>
/// Data element field representing drawee currency corresponding to REQ 293.0
/// </summary>
		
		private string _TnCcyCd;
		public string TnCcyCd { 
		 get{ return _TnCcyCd;}
		 set{ _TnCcyCd = value;}
		}	

/// <summary>
/// Data element field representing first currency drawee amount during cross currency transaction (possibly negative) (numeric, signed, 17.3)
/// </summary>
		
		private string _FrCltFxTnCcy1DstlAmt;
		/// <summary>
		/// Signed 17.3 allows three decimal places and a negative value; parsing it into an integer
		/// type would drop or reject them.
		/// </summary>
		public string FrCltFxTnCcy1DstlAmt { 
		 get{ return _FrCltFxTnCcy1DstlAmt;}
		 set{ _FrCltFxTnCcy1DstlAmt = value;}
		}	

/// <summary>
/// Data element field representing second currency drawee amount during cross currency transaction (possibly negative) (numeric, signed, 17.3)
/// </summary>
		
		private string _FrCltFxTnCcy2DstlAmt;
		/// <summary>
		/// Paired with the first-currency amount above and in the same 17.3 signed format; the two
		/// are kept apart with no sum or check here.
		/// </summary>
		public string FrCltFxTnCcy2DstlAmt { 
		 get{ return _FrCltFxTnCcy2DstlAmt;}
		 set{ _FrCltFxTnCcy2DstlAmt = value;}
		}	

/// <summary>
/// Data element field representing foreign exchange rate sell (numeric, signed, 17.3)
/// </summary>
		
		private string _FrCltFTUSDCTDCSellPrc;
		/// <summary>
		/// Also signed 17.3, so a rate can have at most three fractional digits in this field.
		/// </summary>
		public string FrCltFTUSDCTDCSellPrc { 
		 get{ return _FrCltFTUSDCTDCSellPrc;}
		 set{ _FrCltFTUSDCTDCSellPrc = value;}
		}	

/// <summary>
/// Data element field representing amount of US dollar corresponding to REQ 2140.0
/// </summary>
		
		private string _FrCltFxTnDepCUSDAmt;
		/// <summary>
		/// Holds the US dollar leg of the cross-currency deal as text, with no link to the rate
		/// fields checked here.
		/// </summary>
		public string FrCltFxTnDepCUSDAmt { 
		 get{ return _FrCltFxTnDepCUSDAmt;}
		 set{ _FrCltFxTnDepCUSDAmt = value;}
		}	

/// <summary>
/// Data element field representing FN business transaction type code corresponding to REQ 1907.0
/// </summary>
		
		private string _FnMktBsnTpCd;
		public string FnMktBsnTpCd { 
		 get{ return _FnMktBsnTpCd;}
		 set{ _FnMktBsnTpCd = value;}
		}	

/// <summary>
/// Data element field representing handling institution name corresponding to REQ 1918.0
/// </summary>
		
		private string _HdlInstNm;
		public string HdlInstNm { 
		 get{ return _HdlInstNm;}
		 set{ _HdlInstNm = value;}
		}	

/// <summary>
/// Data element field representing correspondent bank, branch name corresponding to REQ 1472.0
/// </summary>
		
		private string _Tms;
		public string Tms { 
		 get{ return _Tms;}
		 set{ _Tms = value;}
		}	

/// <summary>
/// Data element field representing handling institution identification (correspondant bank's (remitting)) (numeric, 11.0)
/// </summary>
		
		private string _HdlInsID;
		/// <summary>
		/// Described as numeric 11.0 but held as text, so any leading zeros are kept as sent.
		/// </summary>
		public string HdlInsID { 
		 get{ return _HdlInsID;}
		 set{ _HdlInsID = value;}
		}	

/// <summary>
/// Data element field representing affiliate name (remitter) corresponding to REQ 324.0
/// </summary>
		
		private string _PyrAccNm;
		public string PyrAccNm { 
		 get{ return _PyrAccNm;}
		 set{ _PyrAccNm = value;}
		}	

/// <summary>
/// Data element field representing receiver / affiliate name corresponding to REQ 311.0
/// </summary>
		
		private string _RcvPtAcNm;
		public string RcvPtAcNm { 
		 get{ return _RcvPtAcNm;}
		 set{ _RcvPtAcNm = value;}
		}	
	}
}
