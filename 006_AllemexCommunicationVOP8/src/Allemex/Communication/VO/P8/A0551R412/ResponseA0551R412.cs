/*
 * Holds the body of one response as a plain data object: about fifty string values, two more
 * strings placed among the groups, and ten lists of row objects. Each is exposed through a get/set
 * property that reads or writes its own private field with no checks. It derives from
 * ResponseMsgBodyEntity, so it can be passed wherever that base type is expected. Nothing here
 * builds, parses or validates values: whoever fills the object chooses their format, and readers
 * must convert strings and handle lists that were never assigned. No call order is required,
 * because no property reads or changes another.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R412
{
    //응답 Entity
    /// <summary>
    /// 응답Body
    /// </summary>
    public class ResponseA0551R412 : ResponseMsgBodyEntity
    {
        //FrCltIntRt
        private string _FnMktInsnID;
        /// <summary>
        /// Every scalar field is typed as string, including identifiers, amounts, rates, day counts
        /// and dates. A value such as "1000000.00" is therefore kept character for character, and
        /// any numeric or date conversion happens outside this class.
        /// </summary>
        private string _FrCltFnMkTnARID;
        /// <summary>
        /// CstNm and CstID are independent fields, and nothing in the class ties one to the other,
        /// so a response can hold a name and an ID that do not match.
        /// </summary>
        private string _CstNm;
        private string _CstID;
        /// <summary>
        /// Fields ending in Cd hold codes as raw strings, and the class does not limit them to any
        /// set of values, so an unknown code is stored without complaint.
        /// </summary>
        private string _FnMkTnTpCd;
        private string _TxnPpsCd;
        private string _FnMkTnStCd;
        private string _FnMktDrtnStCd;
        /// <summary>
        /// OriTxnID and OriFwdTxnInsnID are kept in their own fields beside FnMktInsnID and
        /// FrCltFnMkTnARID, so assigning any of these identifiers leaves the others unchanged.
        /// </summary>
        private string _OriTxnID;
        private string _OriFwdTxnInsnID;
        private string _BsnTxnPpsCd;
        private string _RltvEntrstID;
        /// <summary>
        /// The date fields are strings too, so neither their format nor their order is checked; for
        /// example, TxnDt may be set later than CptlTxnExDat without any error.
        /// </summary>
        private string _ValDt;
        private string _CptlTxnExDat;
        private string _NmlPnpCcyCd;
        /// <summary>
        /// The amount and percentage fields are strings as well. Setting AmrzPnAmt to "" and
        /// AmrzPnpPctg to null leaves one empty and one null, and readers must tell those two cases
        /// apart themselves.
        /// </summary>
        private string _BOPNmlPnAmt;
        /// <summary>
        /// AmrzInd is a string flag rather than a bool, so whatever marker the sender uses is
        /// stored as is. Changing it does not clear AmrzTpCd, AmrzPnAmt or AmrzPnpPctg.
        /// </summary>
        private string _AmrzInd;
        private string _AmrzTpCd;
        private string _AmrzPnAmt;
        private string _AmrzPnpPctg;
        /// <summary>
        /// From here the fields come in mirrored Drw and Py pairs that share a suffix. Each member
        /// of a pair has its own backing field, so setting one side never changes the other.
        /// </summary>
        private string _DrwSdIntRtTpCd;
        private string _PySdIntRtTpCd;
        /// <summary>
        /// The fixed-rate and spread fields on each side are independent strings. The class does
        /// not require a side that carries a fixed rate to leave its floating-rate fields empty, or
        /// the reverse.
        /// </summary>
        private string _DrwSdFixIR;
        private string _PySdFixIR;
        private string _DrwSdAcMns;
        private string _PySdAcMns;
        private string _DrwSdFtIRFctrCeft;
        private string _PySdFtIRFctrCeft;
        private string _DrwSdFtIRNm;
        private string _PySdFtIRNm;
        private string _DrwSdRsetDrcCd;
        private string _PySdRsetDrcCd;
        /// <summary>
        /// The reset delay day counts are strings rather than integers, so values like "2", "-1" or
        /// "abc" all pass through unchanged and no range is enforced.
        /// </summary>
        private string _DrwSdRsetDlayDys;
        private string _PySdRsetDlayDys;
        private string _DrwSdRsetFrqCd;
        private string _PySdRsetFrqCd;
        private string _DrwSdIntArRlCd;
        private string _PySdIntArRlCd;
        /// <summary>
        /// The adjustment indicator pair is stored as text, so a consumer comparing it must match
        /// the exact string the sender used, including case and padding.
        /// </summary>
        private string _DrwSdIntArDyExDyAdjIn;
        private string _PySdIntArDyExDyAdjIn;
        private string _DrwSdIntClMtdCd;
        private string _PySdIntClMtdCd;
        private string _DrwSdIntPyFrqCd;
        private string _PySdIntPyFrqCd;
        private string _DrwSdPyHolRlCd;
        private string _PySdPyHolRlCd;
        /// <summary>
        /// ExpDlvDt, TxnDt and EntrstStDt are separate strings with no rule linking them, so a
        /// start date after a transaction date is accepted as given.
        /// </summary>
        private string _ExpDlvDt;
        private string _TxnDt;
        private string _EntrstStDt;
        private string _FnMkTnEnqyMtdCd;
        private string _CFGenMtdCd;
        /// <summary>
        /// This is the last plain scalar before the group lists. Like the others, it starts as null
        /// until its property is assigned.
        /// </summary>
        private string _FnMktClntEndFileRte;

        //FrCltIntRtWkCldGRP
        private List<FrCltIntRtWkCldGRP> _FrCltIntRtWkCldGRP;

        //FrCltIntRtRateFlowDoc
        private List<FrCltIntRtRateFlowDoc> _FrCltIntRtRateFlowDoc;

        //FrCltIntRtEpsGRP
        private List<FrCltIntRtEpsGRP> _FrCltIntRtEpsGRP;

        //FrCltIntRtSetGRP
        private List<P8.A0551R401.FrCltIntRtSetVO> _FrCltIntRtSetGRP;


        //FrCltInRtInCltInf
        private string _CtfnInstNm;
        /// <summary>
        /// SignInsID and CtfnInstNm sit among the group lists, but they are ordinary string fields
        /// that behave exactly like the scalars above.
        /// </summary>
        private string _SignInsID;

        //GRP_FrCltInRtInCltInfGRP
        private List<FrCltInRtInCltInfGRP> _FrCltInRtInCltInfGRP;

        //GRP_FrCltInRtInCltDtlInfGRP
        private List<FrCltInRtInCltDtlInfGRP> _FrCltInRtInCltDtlInfGRP;

        //FrCltIntRtMrgnInf
        //GRP_FrCltIntRtMrgnInfGRP
        private List<FrCltIntRtMrgnInfGRP> _FrCltIntRtMrgnInfGRP;

        //FrCltIntRtLmtInfDtlInf
        //GRP_FrCltIntRtLmtInfDtlInfGRP
        private List<FrCltIntRtLmtInfDtlInfGRP> _FrCltIntRtLmtInfDtlInfGRP;

        //FrCltIntRtAccInf
        //GRP_FrCltIntRtAccInfGRP
        private List<FrCltIntRtAccInfGRP> _FrCltIntRtAccInfGRP;

        //FrCltIRPDCMRslt
        //GRP_FrCltIRPDCMRsltGRP
        private List<FrCltIRPDCMRsltGRP> _FrCltIRPDCMRsltGRP;
        #region PropertyFrCltIntRts
        /// <summary>
        /// 금융시장상품ID
        /// </summary>
        public string FnMktInsnID
        {
            // A property that was never assigned returns null, because none of the fields in this
            // class is initialized.
            get { return _FnMktInsnID; }
            // The setter accepts any value, including null or an empty string, and replaces the
            // previous value without comparing the two.
            set { _FnMktInsnID = value; }
        }

        /// <summary>
        /// FR거래자금시장상장ID
        /// </summary>
        public string FrCltFnMkTnARID
        {
            // This returns the stored identifier text exactly as it was set; no trimming or case
            // change is applied.
            get { return _FrCltFnMkTnARID; }
            set { _FrCltFnMkTnARID = value; }
        }

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm
        {
            get { return _CstNm; }
            set { _CstNm = value; }
        }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get { return _CstID; }
            set { _CstID = value; }
        }

        /// <summary>
        /// 금융시장거래유형코드
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return _FnMkTnTpCd; }
            set { _FnMkTnTpCd = value; }
        }

        /// <summary>
        /// 거래진행코드
        /// </summary>
        public string TxnPpsCd
        {
            get { return _TxnPpsCd; }
            set { _TxnPpsCd = value; }
        }

        /// <summary>
        /// 금융시장거래상태코드
        /// </summary>
        public string FnMkTnStCd
        {
            get { return _FnMkTnStCd; }
            set { _FnMkTnStCd = value; }
        }

        /// <summary>
        /// 금융시장매물상태코드
        /// </summary>
        public string FnMktDrtnStCd
        {
            get { return _FnMktDrtnStCd; }
            set { _FnMktDrtnStCd = value; }
        }

        /// <summary>
        /// 원거래ID
        /// </summary>
        public string OriTxnID
        {
            get { return _OriTxnID; }
            set { _OriTxnID = value; }
        }

        /// <summary>
        /// 원FWD거래금융상품ID
        /// </summary>
        public string OriFwdTxnInsnID
        {
            get { return _OriFwdTxnInsnID; }
            set { _OriFwdTxnInsnID = value; }
        }

        /// <summary>
        /// 업무거래진행코드
        /// </summary>
        public string BsnTxnPpsCd
        {
            get { return _BsnTxnPpsCd; }
            set { _BsnTxnPpsCd = value; }
        }

        /// <summary>
        /// 관련위탁ID
        /// </summary>
        public string RltvEntrstID
        {
            get { return _RltvEntrstID; }
            set { _RltvEntrstID = value; }
        }

        /// <summary>
        /// 평가일자
        /// </summary>
        public string ValDt
        {
            get { return _ValDt; }
            set { _ValDt = value; }
        }

        /// <summary>
        /// 자본거래만기일자
        /// </summary>
        public string CptlTxnExDat
        {
            get { return _CptlTxnExDat; }
            set { _CptlTxnExDat = value; }
        }

        /// <summary>
        /// 명목원금통화코드
        /// </summary>
        public string NmlPnpCcyCd
        {
            get { return _NmlPnpCcyCd; }
            set { _NmlPnpCcyCd = value; }
        }

        /// <summary>
        /// BOP명목원금금액
        /// </summary>
        public string BOPNmlPnAmt
        {
            // The amount is returned as raw text, so "1,000,000" and "1000000" each come back as
            // given. Any caller that parses it must accept whatever format the sender used.
            get { return _BOPNmlPnAmt; }
            set { _BOPNmlPnAmt = value; }
        }

        /// <summary>
        /// 원금상환여부
        /// </summary>
        public string AmrzInd
        {
            get { return _AmrzInd; }
            set { _AmrzInd = value; }
        }

        /// <summary>
        /// 원금상환유형코드
        /// </summary>
        public string AmrzTpCd
        {
            get { return _AmrzTpCd; }
            set { _AmrzTpCd = value; }
        }

        /// <summary>
        /// 원금상환원금금액
        /// </summary>
        public string AmrzPnAmt
        {
            get { return _AmrzPnAmt; }
            set { _AmrzPnAmt = value; }
        }

        /// <summary>
        /// 원금상환원금비율
        /// </summary>
        public string AmrzPnpPctg
        {
            get { return _AmrzPnpPctg; }
            set { _AmrzPnpPctg = value; }
        }

        /// <summary>
        /// 수취측이자율유형코드
        /// </summary>
        public string DrwSdIntRtTpCd
        {
            get { return _DrwSdIntRtTpCd; }
            set { _DrwSdIntRtTpCd = value; }
        }

        /// <summary>
        /// 지급측이자율유형코드
        /// </summary>
        public string PySdIntRtTpCd
        {
            get { return _PySdIntRtTpCd; }
            set { _PySdIntRtTpCd = value; }
        }

        /// <summary>
        /// 수취측고정금리
        /// </summary>
        public string DrwSdFixIR
        {
            get { return _DrwSdFixIR; }
            set { _DrwSdFixIR = value; }
        }

        /// <summary>
        /// 지급측고정금리
        /// </summary>
        public string PySdFixIR
        {
            get { return _PySdFixIR; }
            set { _PySdFixIR = value; }
        }

        /// <summary>
        /// 수취측가산금리
        /// </summary>
        public string DrwSdAcMns
        {
            get { return _DrwSdAcMns; }
            set { _DrwSdAcMns = value; }
        }

        /// <summary>
        /// 지급측가산금리
        /// </summary>
        public string PySdAcMns
        {
            get { return _PySdAcMns; }
            set { _PySdAcMns = value; }
        }

        /// <summary>
        /// 수취측부동금리비율
        /// </summary>
        public string DrwSdFtIRFctrCeft
        {
            get { return _DrwSdFtIRFctrCeft; }
            set { _DrwSdFtIRFctrCeft = value; }
        }

        /// <summary>
        /// 지급측부동금리비율
        /// </summary>
        public string PySdFtIRFctrCeft
        {
            get { return _PySdFtIRFctrCeft; }
            set { _PySdFtIRFctrCeft = value; }
        }

        /// <summary>
        /// 수취측부동금리명
        /// </summary>
        public string DrwSdFtIRNm
        {
            get { return _DrwSdFtIRNm; }
            set { _DrwSdFtIRNm = value; }
        }

        /// <summary>
        /// 지급측부동금리명
        /// </summary>
        public string PySdFtIRNm
        {
            get { return _PySdFtIRNm; }
            set { _PySdFtIRNm = value; }
        }

        /// <summary>
        /// 수취측지급금리재설정방향코드
        /// </summary>
        public string DrwSdRsetDrcCd
        {
            get { return _DrwSdRsetDrcCd; }
            set { _DrwSdRsetDrcCd = value; }
        }

        /// <summary>
        /// 지급측지급금리재설정방향코드
        /// </summary>
        public string PySdRsetDrcCd
        {
            get { return _PySdRsetDrcCd; }
            set { _PySdRsetDrcCd = value; }
        }

        /// <summary>
        /// 수취측재설정지연일수
        /// </summary>
        public string DrwSdRsetDlayDys
        {
            get { return _DrwSdRsetDlayDys; }
            // Assigning a new delay value affects only the Drw side; PySdRsetDlayDys keeps its own
            // value.
            set { _DrwSdRsetDlayDys = value; }
        }

        /// <summary>
        /// 지급측재설정지연일수
        /// </summary>
        public string PySdRsetDlayDys
        {
            get { return _PySdRsetDlayDys; }
            set { _PySdRsetDlayDys = value; }
        }

        /// <summary>
        /// 수취측재설정주기코드
        /// </summary>
        public string DrwSdRsetFrqCd
        {
            get { return _DrwSdRsetFrqCd; }
            set { _DrwSdRsetFrqCd = value; }
        }

        /// <summary>
        /// 지급측재설정주기코드
        /// </summary>
        public string PySdRsetFrqCd
        {
            get { return _PySdRsetFrqCd; }
            set { _PySdRsetFrqCd = value; }
        }

        /// <summary>
        /// 수취측이자계산영업일관계코드
        /// </summary>
        public string DrwSdIntArRlCd
        {
            get { return _DrwSdIntArRlCd; }
            set { _DrwSdIntArRlCd = value; }
        }

        /// <summary>
        /// 지급측이자계산영업일관계코드
        /// </summary>
        public string PySdIntArRlCd
        {
            get { return _PySdIntArRlCd; }
            set { _PySdIntArRlCd = value; }
        }

        /// <summary>
        /// 수취측이자계산영업일표시영업일조정지표
        /// </summary>
        public string DrwSdIntArDyExDyAdjIn
        {
            get { return _DrwSdIntArDyExDyAdjIn; }
            set { _DrwSdIntArDyExDyAdjIn = value; }
        }

        /// <summary>
        /// 지급측이자계산영업일표시영업일조정지표
        /// </summary>
        public string PySdIntArDyExDyAdjIn
        {
            get { return _PySdIntArDyExDyAdjIn; }
            set { _PySdIntArDyExDyAdjIn = value; }
        }

        /// <summary>
        /// 수취측이자계산방법코드
        /// </summary>
        public string DrwSdIntClMtdCd
        {
            get { return _DrwSdIntClMtdCd; }
            set { _DrwSdIntClMtdCd = value; }
        }

        /// <summary>
        /// 지급측이자계산방법코드
        /// </summary>
        public string PySdIntClMtdCd
        {
            get { return _PySdIntClMtdCd; }
            set { _PySdIntClMtdCd = value; }
        }

        /// <summary>
        /// 수취측이자지급주기코드
        /// </summary>
        public string DrwSdIntPyFrqCd
        {
            get { return _DrwSdIntPyFrqCd; }
            set { _DrwSdIntPyFrqCd = value; }
        }

        /// <summary>
        /// 지급측이자지급주기코드
        /// </summary>
        public string PySdIntPyFrqCd
        {
            get { return _PySdIntPyFrqCd; }
            set { _PySdIntPyFrqCd = value; }
        }

        /// <summary>
        /// 수취측이자지급휴일관계코드
        /// </summary>
        public string DrwSdPyHolRlCd
        {
            get { return _DrwSdPyHolRlCd; }
            set { _DrwSdPyHolRlCd = value; }
        }

        /// <summary>
        /// 지급측이자지급휴일관계코드
        /// </summary>
        public string PySdPyHolRlCd
        {
            get { return _PySdPyHolRlCd; }
            set { _PySdPyHolRlCd = value; }
        }

        /// <summary>
        /// 만료인수일자
        /// </summary>
        public string ExpDlvDt
        {
            get { return _ExpDlvDt; }
            set { _ExpDlvDt = value; }
        }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt
        {
            get { return _TxnDt; }
            set { _TxnDt = value; }
        }

        /// <summary>
        /// 이자계산시작일
        /// </summary>
        public string EntrstStDt
        {
            get { return _EntrstStDt; }
            set { _EntrstStDt = value; }
        }

        /// <summary>
        /// 금융시장거래조회방법코드
        /// </summary>
        public string FnMkTnEnqyMtdCd
        {
            get { return _FnMkTnEnqyMtdCd; }
            set { _FnMkTnEnqyMtdCd = value; }
        }

        /// <summary>
        /// 보증금인지방법코드
        /// </summary>
        public string CFGenMtdCd
        {
            get { return _CFGenMtdCd; }
            set { _CFGenMtdCd = value; }
        }

        /// <summary>
        /// 금융시장고객단말파일경로
        /// </summary>
        public string FnMktClntEndFileRte
        {
            // The path text comes back unchanged, and the class never opens, resolves or checks
            // the file it may refer to.
            get { return _FnMktClntEndFileRte; }
            set { _FnMktClntEndFileRte = value; }
        }
        /// <summary>
        /// 금융점표시영업일가중최근초클경과일수
        /// </summary>
        public List<FrCltIntRtWkCldGRP> FrCltIntRtWkCldGRP
        {
            // The getter returns the list object itself, not a copy, so adding or removing rows
            // through it changes the list this response holds. The field stays null until a list
            // is assigned, so check it before iterating.
            get { return _FrCltIntRtWkCldGRP; }
            // The setter stores the caller's list reference, so later changes the caller makes to
            // that same list are visible through this property.
            set { _FrCltIntRtWkCldGRP = value; }
        }

        /// <summary>
        /// 점표시영업일가중최근초클경과일수
        /// </summary>
        public List<FrCltIntRtRateFlowDoc> FrCltIntRtRateFlowDoc
        {
            // Like the other group lists, this one can be null, empty or filled. The class does
            // not tell an absent group apart from an empty one.
            get { return _FrCltIntRtRateFlowDoc; }
            set { _FrCltIntRtRateFlowDoc = value; }
        }

        /// <summary>
        /// 전체이자계산기간[보증금계산기간]
        /// </summary>
        public List<FrCltIntRtEpsGRP> FrCltIntRtEpsGRP
        {
            get { return _FrCltIntRtEpsGRP; }
            set { _FrCltIntRtEpsGRP = value; }
        }

        /// <summary>
        /// 조회된거래세트
        /// </summary>
        public List<P8.A0551R401.FrCltIntRtSetVO> FrCltIntRtSetGRP
        {
            // The element type comes from the sibling A0551R401 namespace, qualified through P8.
            // This response reuses that row type instead of a type from its own namespace.
            get { return _FrCltIntRtSetGRP; }
            set { _FrCltIntRtSetGRP = value; }
        }


        /// <summary>
        /// 중개기관명
        /// </summary>
        public string CtfnInstNm
        {
            // This returns the stored name text unchanged, and it is null if the property was
            // never set.
            get { return _CtfnInstNm; }
            set { _CtfnInstNm = value; }
        }

        /// <summary>
        /// 서명기관ID
        /// </summary>
        public string SignInsID
        {
            get { return _SignInsID; }
            set { _SignInsID = value; }
        }

        /// <summary>
        /// 금융시장거래고객정보내역
        /// </summary>
        public List<FrCltInRtInCltInfGRP> FrCltInRtInCltInfGRP
        {
            // The getter hands out the live list, so sorting or filtering it in place changes what
            // every other reader of this response sees.
            get { return _FrCltInRtInCltInfGRP; }
            set { _FrCltInRtInCltInfGRP = value; }
        }

        /// <summary>
        /// 금융시장거래고객상세내역
        /// </summary>
        public List<FrCltInRtInCltDtlInfGRP> FrCltInRtInCltDtlInfGRP
        {
            // This list is stored independently of FrCltInRtInCltInfGRP; the class does not check
            // that the two lists hold the same number of rows or rows that match.
            get { return _FrCltInRtInCltDtlInfGRP; }
            set { _FrCltInRtInCltDtlInfGRP = value; }
        }

        /// <summary>
        /// 증거금 정보
        /// </summary>
        public List<FrCltIntRtMrgnInfGRP> FrCltIntRtMrgnInfGRP
        {
            // The getter returns the stored reference directly; assigning null through the setter
            // removes the group entirely rather than emptying it.
            get { return _FrCltIntRtMrgnInfGRP; }
            set { _FrCltIntRtMrgnInfGRP = value; }
        }

        /// <summary>
        /// 거래한도상세정보
        /// </summary>
        public List<FrCltIntRtLmtInfDtlInfGRP> FrCltIntRtLmtInfDtlInfGRP
        {
            // This list can hold duplicate rows, since List allows them and the class does no
            // de-duplication.
            get { return _FrCltIntRtLmtInfDtlInfGRP; }
            set { _FrCltIntRtLmtInfDtlInfGRP = value; }
        }

        /// <summary>
        /// 납부계좌정보[담보금 납부계좌]
        /// </summary>
        public List<FrCltIntRtAccInfGRP> FrCltIntRtAccInfGRP
        {
            // This is the same live reference pattern as the other groups: whatever list object
            // was last assigned is returned, and it may be shared with the code that set it.
            get { return _FrCltIntRtAccInfGRP; }
            set { _FrCltIntRtAccInfGRP = value; }
        }

        /// <summary>
        /// I/P신용위험한도집계결과그룹
        /// </summary>
        public List<FrCltIRPDCMRsltGRP> FrCltIRPDCMRsltGRP
        {
            // This is the last group list, and it follows the same rules: no default instance, no
            // copy on get or set, and no validation of its rows.
            get { return _FrCltIRPDCMRsltGRP; }
            set { _FrCltIRPDCMRsltGRP = value; }
        }
        #endregion
    }
}
