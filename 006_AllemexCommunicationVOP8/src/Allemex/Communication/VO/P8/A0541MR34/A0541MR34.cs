using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541MR34
{
    #region Request Message

    /// <summary>
    /// Request body for A0541MR34, answered by ResponseA0541MR34 in this namespace. It pairs one
    /// currency code with a list of rate names in FtIRGrp, plus channel, target and ASPD codes.
    /// Every field is a string, so codes are sent as text exactly as set, and nothing here checks
    /// them or fills a default when one is left null.
    /// </summary>
    public class RequestA0541MR34 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 통화 영문 코드
        /// </summary>
        public string CcyEngCd { get; set; }
        /// <summary>
        /// 금융시장 Client 단말거래 채널 코드
        /// </summary>
        public string FnMktClntEndTxnModCd { get; set; }
        /// <summary>
        /// Entrust Itt 대상 구분 코드
        /// </summary>
        public string EntrstIttParyCLCd { get; set; }
        /// <summary>
        /// 금융시장 ASPD 코드
        /// </summary>
        public string FnMktASPDCd { get; set; }

        /// <summary>
        /// 금리 정보 리스트
        /// </summary>
        public List<FtIRGrp> FtIRGrp { get; set; }
    }

    /// <summary>
    /// 금리 정보 리스트
    /// </summary>
    public class FtIRGrp
    {
        /// <summary>
        /// 금리종류 이름
        /// </summary>
        public string FtIRNm { get; set; }
    }

    #endregion

    #region Response Message

    /// <summary>
    /// 고객별 금리 정보 조회 응답
    /// </summary>
    public class ResponseA0541MR34 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 고객별 금리항목 리스트
        /// </summary>
        public List<IntRtHaToCusOfrParmGroup> IntRtHaToCusOfrParmGroup { get; set; }
    }

    /// <summary>
    /// 파생 거래 금리 결정 주기 정보 리스트
    /// </summary>
    public class FrCltIntRtWkCldInsnGRP
    {
        /// <summary>
        /// 파생 주기 식별자
        /// </summary>
        public string DrvtWkCldID { get; set; }
        /// <summary>
        /// 파생 주기 사용 유형 코드
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }

    }

    #endregion
}
