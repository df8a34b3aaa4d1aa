using System;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E430
{
    /// <summary>
    /// Reply body for A0551E430 giving processing status, currency 1 and 2 amounts and their
    /// settlement amounts; all values are strings, so callers parse them, and the request ID is
    /// echoed back in ShrctTnArID.
    /// </summary>
    [DataContract]
    public class ResponseA0551E430 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// 処理状態

		/// </summary>
		[DataMember]
        public String PROCSTATUS {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨1金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy1Amt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨1決済金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy1DstlAmt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨2金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy2Amt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨2決済金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy2DstlAmt {get; set;}
		/// <summary>
		/// 顧客外貨取引_処理ステータス

		/// </summary>
		[DataMember]
        public String FrCltFxTnPcsgStCd {get; set;}
		/// <summary>
		/// 短縮店舗外為id

		/// </summary>
		[DataMember]
        public String ShrctTnArID {get; set;}
    }
}
