using System;
using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8;
using System.Runtime.Serialization;

namespace Allemex.Communication.VO.P8.A0551E222
{
    /// <summary>
    /// Reply body for A0551E222 holding the price offer: customer and cost spot prices, swap
    /// points, float point differences, offer time and validity, amounts, and trade and delivery
    /// dates. Every member is a string, so numbers and dates keep the back end's text form and must
    /// be parsed by the caller.
    /// </summary>
    [DataContract]
    public class ResponseA0551E222 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// 顧客外貨取引_CIAS買ポイント

		/// </summary>
		[DataMember]
        public String FrCltFxTCIASDSwpPtNum {get; set;}
		/// <summary>
		/// 対顧SD売ポイント

		/// </summary>
		[DataMember]
        public String InAdvSDSwpPtNum {get; set;}
		/// <summary>
		/// 顧客外貨取引_顧客直物買価格

		/// </summary>
		[DataMember]
        public String FrCltFxTnCstNrEndPrc {get; set;}
		/// <summary>
		/// 顧客外貨取引_顧客スワップポイント

		/// </summary>
		[DataMember]
        public String FrCltFxTnCstSwpPtNum {get; set;}
		/// <summary>
		/// 顧客外貨取引_顧客直物売価格

		/// </summary>
		[DataMember]
        public String FrCltFxTnCstDstlPrc {get; set;}
		/// <summary>
		/// 原価直物買価格

		/// </summary>
		[DataMember]
        public String CostNrEndPrc {get; set;}
		/// <summary>
		/// 原価スワップポイント

		/// </summary>
		[DataMember]
        public String CostSwpPtNum {get; set;}
		/// <summary>
		/// 原価直物売価格

		/// </summary>
		[DataMember]
        public String CostDstlPrc {get; set;}
		/// <summary>
		/// 原価フロートポイント差

		/// </summary>
		[DataMember]
        public String CostFltPntDif {get; set;}
		/// <summary>
		/// 最終proフロートポイント差

		/// </summary>
		[DataMember]
        public String LstPrFltPntDif {get; set;}
		/// <summary>
		/// 顧客外貨取引_顧客対顧Sd価格

		/// </summary>
		[DataMember]
        public String FrCltFxTnCstIAdvSDPrc {get; set;}
		/// <summary>
		/// 顧客外貨取引_IN対顧SD原価価格

		/// </summary>
		[DataMember]
        public String FrCltFxTnInASDCostPrc {get; set;}
		/// <summary>
		/// オファ有効時間

		/// </summary>
		[DataMember]
        public String OfrVldTm {get; set;}
		/// <summary>
		/// オファ時刻

		/// </summary>
		[DataMember]
        public String OfrTm {get; set;}
		/// <summary>
		/// ＨＱ為替取引ID

		/// </summary>
		[DataMember]
        public String HQAhnTrID {get; set;}
		/// <summary>
		/// CST損益通貨コード

		/// </summary>
		[DataMember]
        public String CstPftAndLossCcyCd {get; set;}
		/// <summary>
		/// 顧客外貨取引_DP損益金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnDPAndLossAmt {get; set;}
		/// <summary>
		/// 銀行オファタイプ

		/// </summary>
		[DataMember]
        public String FnMktOfrTpCd {get; set;}
		/// <summary>
		/// ソース取引コスト価格

		/// </summary>
		[DataMember]
        public String SrcTxCstPrc {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨1金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy1Amt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨2金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy2Amt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨1決済金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy1DstlAmt {get; set;}
		/// <summary>
		/// 顧客外貨取引_通貨2決済金額

		/// </summary>
		[DataMember]
        public String FrCltFxTnCcy2DstlAmt {get; set;}
		/// <summary>
		/// `為替_取引日付

		/// </summary>
		[DataMember]
        public String TxnDt {get; set;}
		/// <summary>
		/// 決済{「為替_受渡日付」 }

		/// </summary>
		[DataMember]
        public String DstlDlvDt {get; set;}
		/// <summary>
		/// FX価格決定法

		/// </summary>
		[DataMember]
        public String FXPrcDetrModCd {get; set;}
    }
}
