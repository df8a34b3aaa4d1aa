using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H105
{
    /// <summary>
    /// Response listing bond offering documents for the requested date. Each SMBSNCTFOFDEPOFRANCVo
    /// entry carries one offering's terms.
    /// </summary>
    public class ResponseA0541H105 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 주식청약기관전자문서리스트
        /// </summary>
        public List<SMBSNCTFOFDEPOFRANCVo> SMBSNCTFOFDEPOFRANCGRP { get; set; }
    }

    /// <summary>
    /// 청약주문용Responce
    /// </summary>
    public class SMBSNCTFOFDEPOFRANCVo
    {
        /// <summary>
	///주식청약기관전자문서ID
	/// </summary>

		public string SmBsnCtfOfDepQnAncID { get; set; }
		/// <summary>
		///투자플랫폼PD진행상태코드
		/// </summary>

		public string InvtPltfrmPDAncStCd { get; set; }
		/// <summary>
		///채권쿠폰유형코드
		/// </summary>

		public string BondCpnTpCd { get; set; }
		/// <summary>
		///채권발행가
		/// </summary>

		public string BondIssuPrc { get; set; }
		/// <summary>
		///채권만기유형코드
		/// </summary>

		public string BondDdlnTpCd { get; set; }
		/// <summary>
		///채권만기수익률
		/// </summary>

		public string BondOvrlYld { get; set; }
		/// <summary>
		///이자지급주기
		/// </summary>

		public string IntPymtFrq { get; set; }
		/// <summary>
		///고객계획발행최대수
		/// </summary>

		public string CstPlnIssuMaxNum { get; set; }
		/// <summary>
		///지점계획발행최대수
		/// </summary>

		public string BrPlnIssuMaxNum { get; set; }
		/// <summary>
		///투스1차청약대행금액
		/// </summary>

		public string IvsSbsrbAmt { get; set; }
		/// <summary>
		///발행일
		/// </summary>

		public string IssuDt { get; set; }
		/// <summary>
		///가치일
		/// </summary>

		public string ValDt { get; set; }
		/// <summary>
		///청약만기일
		/// </summary>

		public string ExDat { get; set; }
		/// <summary>
		///예상상장일
		/// </summary>

		public string FrcstPyDt { get; set; }
		/// <summary>
		///기관청약조시
		/// </summary>

		public string EntrstCtOfTm { get; set; }
		/// <summary>
		///매수이자금리유형코드
		/// </summary>

		public string BsIRtTpCd { get; set; }
		/// <summary>
		///매수발생이자계산
		/// </summary>

		public string IntArInMrg { get; set; }
		/// <summary>
		///CB표면이자율
		/// </summary>

		public string TELTEVANPlnUwrtLot { get; set; }
		/// <summary>
		///기청약수
		/// </summary>

		public string AlrdySbsrbNum { get; set; }
		/// <summary>
		///신청건수1
		/// </summary>

		public string AplyTxnNum { get; set; }
		/// <summary>
		///만기만족여부
		/// </summary>

		public string ExpRmndrInd { get; set; }
		/// <summary>
		///레코드변경일시
		/// </summary>

		public string RcrdUdtDtTm { get; set; }
		/// <summary>
		///상응금액1
		/// </summary>

		public string CrspdAmt1 { get; set; }
		/// <summary>
		///상응금액2
		/// </summary>

		public string CrspdAmt2 { get; set; }

    }
}
