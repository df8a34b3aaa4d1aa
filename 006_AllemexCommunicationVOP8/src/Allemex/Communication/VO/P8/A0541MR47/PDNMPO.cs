using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541MR47
{
    /// <summary>
    /// PDN 정보 리스트
    /// </summary>
    public class PDNMPO {
        /// <summary>
        /// 통화 영문 코드
        /// </summary>
        public string CcyEngCd { get; set; }
        /// <summary>
        /// 금리
        /// </summary>
        public string FtIRNm { get; set; }
        /// <summary>
        /// PDN
        /// </summary>
        public string PDNm { get; set; }
        /// <summary>
        /// 파생거래 금리 계산 방식 코드
        /// </summary>
        public string DrvtIntClMtdCd { get; set; }
        /// <summary>
        /// 지급금리산출금리
        /// </summary>
        public string PySdIntArRlCd { get; set; }
        /// <summary>
        /// 수취금리산출금리
        /// </summary>
        public string DrwSdIntArRlCd { get; set; }
        /// <summary>
        /// 재설정주기
        /// </summary>
        public string RsetFrqCd { get; set; }
        /// <summary>
        /// 재설정지연일
        /// </summary>
        public string RsetDlayDys { get; set; }
        /// <summary>
        /// 기간조정 영업일 Indicator
        /// </summary>
        public string ExDyAdjIn { get; set; }
        /// <summary>
        /// 지급휴일
        /// </summary>
        public string PyHolRlCd { get; set; }
        /// <summary>
        /// 지급금리지급주기
        /// </summary>
        public string PySdIntPyFrqCd { get; set; }
        /// <summary>
        /// 수취금리지급주기
        /// </summary>
        public string DrwSdIntPyFrqCd { get; set; }
        /// <summary>
        /// 선도금리주기 정보
        /// </summary>
        public List<FrCltIntRtWkCldInsnGRP> FrCltIntRtWkCldInsnGRP { get; set; }
        /// <summary>
        /// 금리상품 설명
        /// </summary>
        public string RateProductToolTip { get; set; }
        /// <summary>
        /// 복리 이자계산 코멘트
        /// </summary>
        public string WthrCmpdIntCmnt { get; set; }
        /// <summary>
        /// 금리 계산 주기 코드
        /// </summary>
        public string IntRtClcFrqCd { get; set; }
        /// <summary>
        /// 금리계산방식
        /// </summary>
        public string IntRtClMtdCd { get; set; }
        /// <summary>
        /// 금리산출금리
        /// </summary>
        public string IntArRlCd { get; set; }
        /// <summary>
        /// 금리 계산 정확도
        /// </summary>
        public string IntRtClcAcuryNval { get; set; }
        /// <summary>
        /// 재설정 사유 코멘트
        /// </summary>
        public string RsetLoCmnt { get; set; }
        /// <summary>
        /// 이자계산방식 코멘트
        /// </summary>
        public string RclClMtdCmnt { get; set; }
        /// <summary>
        /// 기간 조정 영업일 기준 값
        /// </summary>
        public string LastXDyObsvDayNval { get; set; }
        /// <summary>
        /// 금리결정
        /// </summary>
        public string IntrtRateDtermtion { get; set; }
        /// <summary>
        /// 고정 금리지급 지연 정보 값
        /// </summary>
        public string FxEdPyDlayNval { get; set; }
        /// <summary>
        /// Spot 지연일
        /// </summary>
        public string SpotDlayDys { get; set; }

    }

    /// <summary>
    /// 선도금리주기 정보
    /// </summary>
    public class FrCltIntRtWkCldInsnGRP { 
        /// <summary>
        /// 파생 주기 식별자
        /// </summary>
        public string DrvtWkCldID { get; set; }
        /// <summary>
        /// 파생 주기 사용 유형 코드
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }
        

    }
}
