/*
 * Carries a set of request-wide string fields, each mapped by JsonProperty to a JSON key spelled
 * like the property, through plain getters and setters with no checks.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.Msg
{
	public class RequestMsgBodyCom1
	{
		public RequestMsgBodyCom1()
		{
		}
		
		private string txnInsId;
		
		[JsonProperty(PropertyName = "TxnInsId")]
		public string TxnInsId {
			get
			{
				return txnInsId;
			}
			set
			{
				txnInsId = value;
			}
		}
		
		private string txnIttChnlId ;
		
		[JsonProperty(PropertyName = "TxnIttChnlId")]
		public string TxnIttChnlId {
			get
			{
				return txnIttChnlId;
			}
			set
			{
				txnIttChnlId = value;
			}
		}
		
		private string txnIttChnlCgyCode ;
		
		[JsonProperty(PropertyName = "TxnIttChnlCgyCode")]
		public string TxnIttChnlCgyCode {
			get
			{
				return txnIttChnlCgyCode;
			}
			set
			{
				txnIttChnlCgyCode = value;
			}
		}
		
		/// <summary>
		/// TxnDt and TxnTm are plain strings, so no date or time format is enforced here. Whatever
		/// text the caller assigns is serialized as is, and null stays null unless the serializer
		/// is set to drop nulls.
		/// </summary>
		private string txnDt;
		
		[JsonProperty(PropertyName = "TxnDt")]
		public string TxnDt {
			get
			{
				return txnDt;
			}
			set
			{
				txnDt = value;
			}
		}
		
		private string txnTm;
		
		[JsonProperty(PropertyName = "TxnTm")]
		public string TxnTm {
			get
			{
				return txnTm;
			}
			set
			{
				txnTm = value;
			}
		}
		
		private string txnStffId;
		
		[JsonProperty(PropertyName = "TxnStffId")]
		public string TxnStffId {
			get
			{
				return txnStffId;
			}
			set
			{
				txnStffId = value;
			}
		}
		
		private string multiTenancyId;
		
		[JsonProperty(PropertyName = "MultiTenancyId")]
		public string MultiTenancyId {
			get
			{
				return multiTenancyId;
			}
			set
			{
				multiTenancyId = value;
			}
		}
		
		private string lngId ;
		
		[JsonProperty(PropertyName = "LngId")]
		public string LngId {
			get
			{
				return lngId;
			}
			set
			{
				lngId = value;
			}
		}
		
		/// <summary>
		/// The key BsnMtEntIDr is written with exactly this casing; when reading JSON,
		/// Newtonsoft.Json by default also accepts a key that differs only in case.
		/// </summary>
		private string bsnMtEntIDr;
		
		[JsonProperty(PropertyName = "BsnMtEntIDr")]
		public string BsnMtEntIDr {
			get
			{
				return bsnMtEntIDr;
			}
			set
			{
				bsnMtEntIDr = value;
			}
		}
		
	}
}
