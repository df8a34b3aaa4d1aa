/*
 * Two plain data holders for the A0551E225 request. ElementGroup carries one FX transaction
 * record: identifiers, dates and times, account numbers, amounts and currency codes.
 * RequestA0551E225, a RequestMsgBodyEntity subtype, carries a request ID and a record identifier.
 * Every member is a string field behind a public get/set property with no checks, so callers set
 * values and read them back unchanged. Neither class refers to the other.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GalaSoft.MvvmLight.Messaging;
using Allemex.Communication.Msg;

#pragma warning disable
namespace Allemex.Communication.VO.P8.A0551E225
{
    // 업무 코드 : A0551E225
    // 업무 이름 : FX현물예약거래확인요청
    // Desc : FX 서비스 담당 서버 클라이언트 FX 현물 예약 거래  확인 요청
    public class ElementGroup {
        /// <summary>
        /// All 22 fields are strings that start as null, and no constructor sets them. Any field
        /// left unassigned stays null.
        /// </summary>
        private string   _FxTnARID           ; // FX거래확인요청ID
        private string   _FnMkTnTpCd         ; // 외국환시장거래유형코드
        private string   _TxnDt              ; // 거래일자
        private string   _TxnTm              ; // 거래시간
        private string   _ValDt              ; // 실행일
        private string   _DstlDlvDt          ; // 매도인도일자
        private string   _FxBySlDrwAccNo     ; // FX매수매도(당)인출계좌번호
        private string   _FxBySlDepAccNo     ; // FX매수매도(당)입금계좌번호
        /// <summary>
        /// Amounts and prices are kept as text, not numbers. No parsing, rounding or format check
        /// happens, so a value such as "1,000.50" or an empty string is stored exactly as given.
        /// </summary>
        private string   _FrCltFxTnDstlDrwAmt; // 건별FX거래매도(당)인출금액
        private string   _FrCltFxTnDstlDepAmt; // 건별FX거래매도(당)입금금액
        private string   _FrCltFxTnCstDstlPrc; // 건별FX거래고객매도(당)가격
        private string   _CstID              ; // 고객ID
        private string   _IPNm               ; // IP명
        private string   _TxnTrID            ; // 거래기사ID
        private string   _RvwTrID            ; // 검토거래ID
        private string   _AhnTrID            ; // 승인거래ID
        private string   _ExStDtlUseDsc      ; // 외환세부용도설명
        private string   _Rmrk               ; // 비고
        private string   _FrCltFxTnDfltPnyAmt; // 건별FX거래연체배상금액
        private string   _FrCltFxTnDPAndLossAmt; // 건별FX거래연체손익금액
        private string   _CstPftAndLossCcyCd ; // 고객손익통화코드
        private string   _DfltCcyCd          ; // 결제통화코드

        /// <summary>
        /// Each property follows the same pattern: the getter returns the backing field and the
        /// setter stores the value as is, with no trimming or null check. Under default
        /// Newtonsoft.Json or XmlSerializer settings, these public properties, not the private
        /// fields, carry the values.
        /// </summary>
        public string FxTnARID
        {
            get { return _FxTnARID; }
            set { _FxTnARID = value; }
        }
         

        public string FnMkTnTpCd
        {
            get { return _FnMkTnTpCd; }
            set { _FnMkTnTpCd = value; }
        }
         

        /// <summary>
        /// Date and time arrive as separate strings with no shared format check, so a mismatched
        /// pair is stored without error.
        /// </summary>
        public string TxnDt
        {
            get { return _TxnDt; }
            set { _TxnDt = value; }
        }
         

        public string TxnTm
        {
            get { return _TxnTm; }
            set { _TxnTm = value; }
        }
         

        public string ValDt
        {
            get { return _ValDt; }
            set { _ValDt = value; }
        }
         

        public string DstlDlvDt
        {
            get { return _DstlDlvDt; }
            set { _DstlDlvDt = value; }
        }
         

        public string FxBySlDrwAccNo
        {
            get { return _FxBySlDrwAccNo; }
            set { _FxBySlDrwAccNo = value; }
        }
         

        public string FxBySlDepAccNo
        {
            get { return _FxBySlDepAccNo; }
            set { _FxBySlDepAccNo = value; }
        }
         

        /// <summary>
        /// The paired withdrawal and deposit amounts are independent. Nothing here checks that they
        /// agree with each other or with the price.
        /// </summary>
        public string FrCltFxTnDstlDrwAmt
        {
            get { return _FrCltFxTnDstlDrwAmt; }
            set { _FrCltFxTnDstlDrwAmt = value; }
        }
         

        public string FrCltFxTnDstlDepAmt
        {
            get { return _FrCltFxTnDstlDepAmt; }
            set { _FrCltFxTnDstlDepAmt = value; }
        }
         

        public string FrCltFxTnCstDstlPrc
        {
            get { return _FrCltFxTnCstDstlPrc; }
            set { _FrCltFxTnCstDstlPrc = value; }
        }
         

        public string CstID
        {
            get { return _CstID; }
            set { _CstID = value; }
        }
         

        public string IPNm
        {
            get { return _IPNm; }
            set { _IPNm = value; }
        }
         

        public string TxnTrID
        {
            get { return _TxnTrID; }
            set { _TxnTrID = value; }
        }
         

        public string RvwTrID
        {
            get { return _RvwTrID; }
            set { _RvwTrID = value; }
        }
         

        public string AhnTrID
        {
            get { return _AhnTrID; }
            set { _AhnTrID = value; }
        }
         

        public string ExStDtlUseDsc
        {
            get { return _ExStDtlUseDsc; }
            set { _ExStDtlUseDsc = value; }
        }
         

        public string Rmrk
        {
            get { return _Rmrk; }
            set { _Rmrk = value; }
        }
         

        /// <summary>
        /// Like the other amounts, this stays null until a caller sets it.
        /// </summary>
        public string FrCltFxTnDfltPnyAmt
        {
            get { return _FrCltFxTnDfltPnyAmt; }
            set { _FrCltFxTnDfltPnyAmt = value; }
        }
         

        public string FrCltFxTnDPAndLossAmt
        {
            get { return _FrCltFxTnDPAndLossAmt; }
            set { _FrCltFxTnDPAndLossAmt = value; }
        }
         

        public string CstPftAndLossCcyCd
        {
            get { return _CstPftAndLossCcyCd; }
            set { _CstPftAndLossCcyCd = value; }
        }
         

        /// <summary>
        /// This is the last of the 22 fields. A new field needs both a backing field and a matching
        /// property in this same pattern.
        /// </summary>
        public string DfltCcyCd
        {
            get { return _DfltCcyCd; }
            set { _DfltCcyCd = value; }
        }
         

        // ElementGroup END;
    }

    // 업무 코드 : A0551E225
    // 업무 이름 : FX현물예약거래확인요청
    // Desc : FX 서비스 담당 서버 클라이언트 FX 현물 예약 거래  확인 요청
    public class RequestA0551E225 : RequestMsgBodyEntity {
        /// <summary>
        /// This class holds only two strings. Any further behaviour comes from
        /// RequestMsgBodyEntity.
        /// </summary>
        private string _FxTnARID         ; // FX거래확인요청ID
        private string _RcrdIdr          ; // 레코드식별자

        /// <summary>
        /// This ID is held separately from ElementGroup.FxTnARID. Nothing copies one to the other,
        /// so callers must set each one.
        /// </summary>
        public string FxTnARID
        {
            get { return _FxTnARID; }
            set { _FxTnARID = value; }
        }
         

        /// <summary>
        /// Stored unchanged, like the ID above. It is null if never set.
        /// </summary>
        public string RcrdIdr
        {
            get { return _RcrdIdr; }
            set { _RcrdIdr = value; }
        }
         

            }
}
