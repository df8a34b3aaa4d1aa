using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R011
{
	// 펀드 약관(신규)_약관 요율 문서 ATCH(container, 5068)
	public class FrCltPdReductionRatio
	{
		// 상품 종류 코드(container, 5614)
		private string m_PDCLCd;

		// 편입 자격 펀드 감면 비율(9999.2)(container, 7857)
		private string m_InlQlfdFncPDExmptPctg;

		// 상품 종류 코드(container, 5614)
		public string PDCLCd
		{
			// The product kind code is a plain string with no check. It passes through exactly as
			// received or set, including null or empty.
			get { return this.m_PDCLCd; }
			set { this.m_PDCLCd = value; }
		}

		// 편입 자격 펀드 감면 비율(9999.2)(container, 7857)
		public string InlQlfdFncPDExmptPctg
		{
			// The ratio is held as a string and is never parsed in this class. A value such as
			// "12.50" keeps its exact text, and a malformed value fails only where a caller
			// converts it.
			get { return this.m_InlQlfdFncPDExmptPctg; }
			set { this.m_InlQlfdFncPDExmptPctg = value; }
		}
	}



	/// <summary>
	/// The request body holds only the four lookup keys: customer, agreement type, region and
	/// employee institution. It adds no validation to its base type, so unset fields stay null.
	/// </summary>
	public class RequestA0551R011 : RequestMsgBodyEntity
	{
		// 고객ID(3010.2867)(random, 4611)
		private string m_CstID;

		// 약정 유형 코드(4683.2721)(container, 4612)
		private string m_AgrmTpCd;

		// 조직 점 지역 코드(val 4579)
		private string m_OrgInstRgonCd;

		// 직원 소속 기관 ID(val 4591)
		private string m_EmpeBlngInsID;

		// 고객ID(3010.2867)(random, 4611)
		public string CstID
		{
			// The customer ID is not checked, so a null or empty value is carried into the request
			// as it stands.
			get { return this.m_CstID; }
			set { this.m_CstID = value; }
		}

		// 약정 유형 코드(4683.2721)(container, 4612)
		public string AgrmTpCd
		{
			get { return this.m_AgrmTpCd; }
			set { this.m_AgrmTpCd = value; }
		}

		// 조직 점 지역 코드(val 4579)
		public string OrgInstRgonCd
		{
			get { return this.m_OrgInstRgonCd; }
			set { this.m_OrgInstRgonCd = value; }
		}

		// 직원 소속 기관 ID(val 4591)
		public string EmpeBlngInsID
		{
			get { return this.m_EmpeBlngInsID; }
			set { this.m_EmpeBlngInsID = value; }
		}
	}


	/// <summary>
	/// Every scalar field in the response is a string, including amounts, percentages and dates. No
	/// numeric or date rules are enforced here, so conversion and range checks belong to the code
	/// that consumes these values.
	/// </summary>
	public class ResponseA0551R011 : ResponseMsgBodyEntity
	{
		// 아이피 조회 ID(4542.3005)(random, 4546)
		private string m_IpArID;

		// 원 계약 고객 구분(val 5281)
		private string m_OriIpArID;

		// 약정 유형 코드(4683.2721)(container, 4612)
		private string m_AgrmTpCd;

		// 고객성명(3010.2862)(container, 4547)
		private string m_CstNm;

		// 고객ID(3010.2867)(random, 4611)
		private string m_CstID;

		// 가입점 ID(3008.3009)(container, 4548)
		private string m_SignInsID;

		// 거래 ID(4109.3146)(container, 2621)
		private string m_TrID;

		// 이전 거래 ID(4109.5159)(container, 4027)
		private string m_TmtTrID;

		// 가입 일자(3010.3421)(container, 4549)
		private string m_SignDt;

		// 이전 거래 비고(4109.5160)(random, 4028)
		private string m_TmtRDsc;

		// 고객 금융 결제 계좌 번호(3037.2644)(random, 4550)
		private string m_CstGldExgAccNo;

		// 차세대 금융 결제 계좌 번호(3037.8106)(random, 4551)
		private string m_TELTEVANGldExgAccNo;

		// 표준 거래 여부(4109.8122)(container, 4532)
		private string m_StdTxInd;

		// 단축 질문 여부(5681.8095)(container, 4552)
		private string m_ShrctQtnInd;

		// 약정 항목 PD 유형(9999.9277)(container, 4687)
		private string m_AgrmItmPDTpDs;

		// 펀드 관리 금액(9999.6046)(val 4688)
		private string m_FndsMgtAmt;

		// 펀드 관리 통화 코드(9999.3824)(container, 4689)
		private string m_FndsMgtCcyCd;

		// 트리거 추가 마진 비율(9999.1216)(random, 4947)
		private string m_TrgrAdlMrgnPctg;

		// 트리거 추가 구마 비율(9999.4965)(random, 5617)
		private string m_TrgrAdlGurtPctg;

		// 마진 최저 비율(9999.2)(val 5618)
		private string m_MrgnLwstPctg;

		// 비고(4109.2)(val 4078)
		private string m_Rmrk;

		// 금융 시장 서명 상태 코드(9999.6295)(container, 5054)
		private string m_FnMktSignStCd;

		// 심의 거래 ID(4109.6816)(container, 5441)
		private string m_AhnTrID;

		// 심의 텔러 성명(3035.6959)(container, 5442)
		private string m_AhnTlrNm;

		// 총 약정 만기 기술(9999.2486)(random, 5585)
		private string m_TotAgrmDdlnDsc;

		// 검토 텔러 성명(3035.7482)(container, 5586)
		private string m_MnpltTlrNm;

		// 거래 은행명(9999.3416)(container, 5648)
		private string m_HdlInstNm;

		// 텔러 성명(3035.2448)(container, 4048)
		private string m_TlrNm;

		// 약정 항목 유저 계좌 트랜잭션 정산 계좌(container, 4559)
		private List<ToCusCptlTxnSetlAccVO> m_toCusCptlTxnSetlAccVO = new List<ToCusCptlTxnSetlAccVO>();

		// 펀드 약관(신규)_요율 자료 ATCH(container, 5067)
		private List<FrCltIntRtDocAtchVO> m_frCltIntRtDocAtchVO = new List<FrCltIntRtDocAtchVO>();

		// 펀드 약관(신규)_요율 자료 ATCH(container, 5067)
		public List<FrCltIntRtDocAtchVO> frCltIntRtDocAtchVO
		{
			// This list starts out empty rather than null, so a response without rate documents
			// can be iterated without a null check.
			get { return this.m_frCltIntRtDocAtchVO; }
			// The setter replaces the list reference rather than copying its items, so the caller
			// and this object share one list. A null assigned here removes the empty-list
			// guarantee the initializer gives.
			set { this.m_frCltIntRtDocAtchVO = value; }
		}

		// 대량 상품 업무 범위 기술(9999.7040)(random, 5772)
		private string m_BulkCmdtyBsnOnScopDsc;

		// 점 차이 유동성(9999.735)(random, 4045)
		private string m_PntDifFltPt;

		// 가입 마감 기한(9999.8100)(container, 5311)
		private string m_SignExDat;

		// 금융 시장 고객 유동성 수준 코드(container, 5508)
		private string m_FnMktCstCLCd;

		// 계약 이별 일자(9999.2917)(container, 5419)
		private string m_AgrmTmDt;

		// TS 계좌 ID(9999.3916)(val 4016)
		private string m_TsAccID;

		// 조직 점 지역 코드(val 4579)
		private string m_OrgInstRgonCd;

		// Tms(9999.1)(container, 5424)
		private string m_Tms;

		// 원스톱 약정(BTLN)(999.9410)(container, 5745)
		private string m_WrntOflnAgrmBTLNNUM;

		// 펀드 약관(신규)_약관 수수료율 (9999.3)(중복)/(w/r)(9999.3)(container, 5562)
		private List<FrCltPdReductionRatio> m_frCltPdReductionRatio;

		// 펀드 약관(신규)_약관 수수료율 (9999.3)(중복)/(w/r)(9999.3)(container, 5562)
		public List<FrCltPdReductionRatio> frCltPdReductionRatio
		{
			// Unlike the other two lists in this class, this one has no initializer, so this
			// getter returns null until a list is assigned. Callers must check for null before
			// iterating or adding.
			get { return this.m_frCltPdReductionRatio; }
			// Assigning null here puts the property back into its initial state. Code that reads
			// it later must handle both null and an empty list.
			set { this.m_frCltPdReductionRatio = value; }
		}

		// 아이피 조회 ID(4542.3005)(random, 4546)
		public string IpArID
		{
			get { return this.m_IpArID; }
			set { this.m_IpArID = value; }
		}

		// 원 계약 고객 구분(val 5281)
		public string OriIpArID
		{
			get { return this.m_OriIpArID; }
			set { this.m_OriIpArID = value; }
		}

		// 약정 유형 코드(4683.2721)(container, 4612)
		public string AgrmTpCd
		{
			get { return this.m_AgrmTpCd; }
			set { this.m_AgrmTpCd = value; }
		}

		// 고객성명(3010.2862)(container, 4547)
		public string CstNm
		{
			get { return this.m_CstNm; }
			set { this.m_CstNm = value; }
		}

		// 고객ID(3010.2867)(random, 4611)
		public string CstID
		{
			// This repeats the request's customer ID. The response value is independent of the
			// request value and is not cross-checked.
			get { return this.m_CstID; }
			set { this.m_CstID = value; }
		}

		// 가입점 ID(3008.3009)(container, 4548)
		public string SignInsID
		{
			get { return this.m_SignInsID; }
			set { this.m_SignInsID = value; }
		}

		// 거래 ID(4109.3146)(container, 2621)
		public string TrID
		{
			get { return this.m_TrID; }
			set { this.m_TrID = value; }
		}

		// 이전 거래 ID(4109.5159)(container, 4027)
		public string TmtTrID
		{
			get { return this.m_TmtTrID; }
			set { this.m_TmtTrID = value; }
		}

		// 가입 일자(3010.3421)(container, 4549)
		public string SignDt
		{
			// The date is kept as a raw string with no format enforced. Parse it with the format
			// the message uses before comparing it with SignExDat or AgrmTmDt.
			get { return this.m_SignDt; }
			set { this.m_SignDt = value; }
		}

		// 이전 거래 비고(4109.5160)(random, 4028)
		public string TmtRDsc
		{
			get { return this.m_TmtRDsc; }
			set { this.m_TmtRDsc = value; }
		}

		// 고객 금융 결제 계좌 번호(3037.2644)(random, 4550)
		public string CstGldExgAccNo
		{
			get { return this.m_CstGldExgAccNo; }
			set { this.m_CstGldExgAccNo = value; }
		}

		// 차세대 금융 결제 계좌 번호(3037.8106)(random, 4551)
		public string TELTEVANGldExgAccNo
		{
			get { return this.m_TELTEVANGldExgAccNo; }
			set { this.m_TELTEVANGldExgAccNo = value; }
		}

		// 표준 거래 여부(4109.8122)(container, 4532)
		public string StdTxInd
		{
			get { return this.m_StdTxInd; }
			set { this.m_StdTxInd = value; }
		}

		// 단축 질문 여부(5681.8095)(container, 4552)
		public string ShrctQtnInd
		{
			get { return this.m_ShrctQtnInd; }
			set { this.m_ShrctQtnInd = value; }
		}

		// 약정 항목 PD 유형(9999.9277)(container, 4687)
		public string AgrmItmPDTpDs
		{
			get { return this.m_AgrmItmPDTpDs; }
			set { this.m_AgrmItmPDTpDs = value; }
		}

		// 펀드 관리 금액(9999.6046)(val 4688)
		public string FndsMgtAmt
		{
			// The amount stays as text and is paired with FndsMgtCcyCd. Read the two together,
			// because the amount alone gives no currency.
			get { return this.m_FndsMgtAmt; }
			set { this.m_FndsMgtAmt = value; }
		}

		// 펀드 관리 통화 코드(9999.3824)(container, 4689)
		public string FndsMgtCcyCd
		{
			get { return this.m_FndsMgtCcyCd; }
			set { this.m_FndsMgtCcyCd = value; }
		}

		// 트리거 추가 마진 비율(9999.1216)(random, 4947)
		public string TrgrAdlMrgnPctg
		{
			// The percentage is kept as text, so comparing it with MrgnLwstPctg requires parsing
			// both values first. Comparing the strings directly would order "9.00" after "10.00".
			get { return this.m_TrgrAdlMrgnPctg; }
			set { this.m_TrgrAdlMrgnPctg = value; }
		}

		// 트리거 추가 구마 비율(9999.4965)(random, 5617)
		public string TrgrAdlGurtPctg
		{
			get { return this.m_TrgrAdlGurtPctg; }
			set { this.m_TrgrAdlGurtPctg = value; }
		}

		// 마진 최저 비율(9999.2)(val 5618)
		public string MrgnLwstPctg
		{
			// The floor ratio is stored as text and nothing here holds other ratios above it.
			get { return this.m_MrgnLwstPctg; }
			set { this.m_MrgnLwstPctg = value; }
		}

		// 비고(4109.2)(val 4078)
		public string Rmrk
		{
			get { return this.m_Rmrk; }
			set { this.m_Rmrk = value; }
		}

		// 금융 시장 서명 상태 코드(9999.6295)(container, 5054)
		public string FnMktSignStCd
		{
			get { return this.m_FnMktSignStCd; }
			set { this.m_FnMktSignStCd = value; }
		}

		// 심의 거래 ID(4109.6816)(container, 5441)
		public string AhnTrID
		{
			get { return this.m_AhnTrID; }
			set { this.m_AhnTrID = value; }
		}

		// 심의 텔러 성명(3035.6959)(container, 5442)
		public string AhnTlrNm
		{
			get { return this.m_AhnTlrNm; }
			set { this.m_AhnTlrNm = value; }
		}

		// 총 약정 만기 기술(9999.2486)(random, 5585)
		public string TotAgrmDdlnDsc
		{
			get { return this.m_TotAgrmDdlnDsc; }
			set { this.m_TotAgrmDdlnDsc = value; }
		}

		// 검토 텔러 성명(3035.7482)(container, 5586)
		public string MnpltTlrNm
		{
			get { return this.m_MnpltTlrNm; }
			set { this.m_MnpltTlrNm = value; }
		}

		// 거래 은행명(9999.3416)(container, 5648)
		public string HdlInstNm
		{
			get { return this.m_HdlInstNm; }
			set { this.m_HdlInstNm = value; }
		}

		// 텔러 성명(3035.2448)(container, 4048)
		public string TlrNm
		{
			get { return this.m_TlrNm; }
			set { this.m_TlrNm = value; }
		}

		// 약정 항목 유저 계좌 트랜잭션 정산 계좌(container, 4559)
		public List<ToCusCptlTxnSetlAccVO> toCusCptlTxnSetlAccVO
		{
			// This list starts out empty, like the rate document list, so enumerating settlement
			// accounts is safe on a fresh instance.
			get { return this.m_toCusCptlTxnSetlAccVO; }
			// The setter replaces the reference rather than copying, so later changes the caller
			// makes to the assigned list show up here.
			set { this.m_toCusCptlTxnSetlAccVO = value; }
		}

		// 대량 상품 업무 범위 기술(9999.7040)(random, 5772)
		public string BulkCmdtyBsnOnScopDsc
		{
			get { return this.m_BulkCmdtyBsnOnScopDsc; }
			set { this.m_BulkCmdtyBsnOnScopDsc = value; }
		}

		// 점 차이 유동성(9999.735)(random, 4045)
		public string PntDifFltPt
		{
			get { return this.m_PntDifFltPt; }
			set { this.m_PntDifFltPt = value; }
		}

		// 가입 마감 기한(9999.8100)(container, 5311)
		public string SignExDat
		{
			get { return this.m_SignExDat; }
			set { this.m_SignExDat = value; }
		}

		// 금융 시장 고객 유동성 수준 코드(container, 5508)
		public string FnMktCstCLCd
		{
			get { return this.m_FnMktCstCLCd; }
			set { this.m_FnMktCstCLCd = value; }
		}

		// 계약 이별 일자(9999.2917)(container, 5419)
		public string AgrmTmDt
		{
			get { return this.m_AgrmTmDt; }
			set { this.m_AgrmTmDt = value; }
		}

		// TS 계좌 ID(9999.3916)(val 4016)
		public string TsAccID
		{
			get { return this.m_TsAccID; }
			set { this.m_TsAccID = value; }
		}

		// 조직 점 지역 코드(val 4579)
		public string OrgInstRgonCd
		{
			// This repeats the request's region code field. Nothing here makes the two values
			// match.
			get { return this.m_OrgInstRgonCd; }
			set { this.m_OrgInstRgonCd = value; }
		}

		// Tms(9999.1)(container, 5424)
		public string Tms
		{
			get { return this.m_Tms; }
			set { this.m_Tms = value; }
		}

		// 원스톱 약정(BTLN)(999.9410)(container, 5745)
		public string WrntOflnAgrmBTLNNUM
		{
			get { return this.m_WrntOflnAgrmBTLNNUM; }
			set { this.m_WrntOflnAgrmBTLNNUM = value; }
		}
	}
}
