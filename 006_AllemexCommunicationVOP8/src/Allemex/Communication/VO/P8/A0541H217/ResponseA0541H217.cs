using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H217
{
    /// <summary>
    /// Response body for the fund subscription offer inquiry; every scalar field is kept as a
    /// string exactly as the service sends it, so dates, amount types and codes get no parsing or
    /// validation here and an absent value stays null.
    /// </summary>
    public class ResponseA0541H217 : ResponseMsgBodyEntity
    {
        //펀드가입상품ID
        public string FndsTxnOfrRcrdID { get; set; }
        //펀드가입상품명
        public string FndsTxnOfrTtl { get; set; }
        //가입일
        public string EntrstCtOfTm { get; set; }
        //금액구분
        public string FlAmtInd { get; set; }
        //거래처ID
        public string TrdrID { get; set; }
        //거래처명
        public string TrdrNm { get; set; }
        //유입경로코드
        public string EnqySrcCd { get; set; }


        //대상고객매핑그룹
        public List<CstMGRP> CstMGRP { get; set; }

        //대상고객
        public List<CstGRP> CstGRP { get; set; }
        //펀드가입상품상세(매수)
        public List<ZYSHGINGRP> ZYSHGINGRP { get; set; }

        //펀드가입상품상세(매도)
        public List<ZYSHGOUTGRP> ZYSHGOUTGRP { get; set; }

        //펀드가입상품상세(지정일지급)
        public List<ZJCJINGRP> ZJCJINGRP { get; set; }

        //펀드가입상품상세(지정일수령)
        public List<ZJCJOUTGRP> ZJCJOUTGRP { get; set; }

        /// <summary>
        /// The list properties are not initialized, so a reply without a group leaves that list
        /// null rather than empty; callers must check for null before iterating.
        /// </summary>
        public ResponseA0541H217() { }
    }

    //대상고객매핑그룹
    public class CstMGRP
    {
        //대상고객매핑ID
        public string TrgtCstMGrpID { get; set; }
        //고객그룹명
        public string CstMGrpNm { get; set; }
    }
    //대상고객
    public class CstGRP
    {
        //고객ID
        public string CstID { get; set; }
        //고객명
        public string CstNm { get; set; }
    }

    //펀드가입상품상세(매수)
    public class ZYSHGINGRP
    {
        //펀드가입상품상세ID
        public string FndsTxnOfrDtlID { get; set; }
        //펀드상품분류코드
        public string FnMkTnVrtyCd { get; set; }

        //활성화구매일수
        public string ActPrchDys { get; set; }

        //    "ValDt":"", //평가일
        public string ValDt { get; set; }

        //    "ExDat":"", //만료일
        public string ExDat { get; set; }

        //    "FndsTxnOfrModCd":"", //펀드가입상품변형코드
        public string FndsTxnOfrModCd { get; set; }

        //    "FndsTxnOfrPrcDsc":"", //가입가격설명
        public string FndsTxnOfrPrcDsc { get; set; }

        //    "CcyCd":"", //통화코드
        public string CcyCd { get; set; }

        //    "FndsTxnOfrAncSt":"" //펀드가입상품공고상태, 01: 공고 02: 공고중지
        public string FndsTxnOfrAncSt { get; set; }
    }
    //펀드가입상품상세(매도)
    public class ZYSHGOUTGRP
    {
        //펀드가입상품상세ID
        public string FndsTxnOfrDtlID { get; set; }
        //펀드상품분류코드
        public string FnMkTnVrtyCd { get; set; }

        //활성화구매일수
        public string ActPrchDys { get; set; }

        //    "ValDt":"", //평가일
        public string ValDt { get; set; }

        //    "ExDat":"", //만료일
        public string ExDat { get; set; }

        //    "FndsTxnOfrModCd":"", //펀드가입상품변형코드
        public string FndsTxnOfrModCd { get; set; }

        //    "FndsTxnOfrPrcDsc":"", //가입가격설명
        public string FndsTxnOfrPrcDsc { get; set; }

        //    "CcyCd":"", //통화코드
        public string CcyCd { get; set; }

        //    "FndsTxnOfrAncSt":"" //펀드가입상품공고상태, 01: 공고 02: 공고중지
        public string FndsTxnOfrAncSt { get; set; }
    }

    //펀드가입상품상세(지정일지급)
    public class ZJCJINGRP
    {
        //펀드가입상품상세ID
        public string FndsTxnOfrDtlID { get; set; }
        //펀드상품분류코드
        public string FnMkTnVrtyCd { get; set; }

        //활성화구매일수
        public string ActPrchDys { get; set; }

        //    "ValDt":"", //평가일
        public string ValDt { get; set; }

        //    "ExDat":"", //만료일
        public string ExDat { get; set; }

        //    "FndsTxnOfrModCd":"", //펀드가입상품변형코드
        public string FndsTxnOfrModCd { get; set; }

        //    "FndsTxnOfrPrcDsc":"", //가입가격설명
        public string FndsTxnOfrPrcDsc { get; set; }

        //    "CcyCd":"", //통화코드
        public string CcyCd { get; set; }

        //    "FndsTxnOfrAncSt":"" //펀드가입상품공고상태, 01: 공고 02: 공고중지
        public string FndsTxnOfrAncSt { get; set; }
    }

    /// <summary>
    /// Detail lines for receipt on a set date; this class has the same fields as the buy, sell and
    /// set-date payment detail classes, but each is its own type, so a change to one shape must be
    /// repeated in the others to keep them aligned.
    /// </summary>
    public class ZJCJOUTGRP
    {
        //펀드가입상품상세ID
        public string FndsTxnOfrDtlID { get; set; }
        //펀드상품분류코드
        public string FnMkTnVrtyCd { get; set; }

        //활성화구매일수
        public string ActPrchDys { get; set; }

        //    "ValDt":"", //평가일
        public string ValDt { get; set; }

        //    "ExDat":"", //만료일
        public string ExDat { get; set; }

        //    "FndsTxnOfrModCd":"", //펀드가입상품변형코드
        public string FndsTxnOfrModCd { get; set; }

        //    "FndsTxnOfrPrcDsc":"", //가입가격설명
        public string FndsTxnOfrPrcDsc { get; set; }

        //    "CcyCd":"", //통화코드
        public string CcyCd { get; set; }

        //    "FndsTxnOfrAncSt":"" //펀드가입상품공고상태, 01: 공고 02: 공고중지
        public string FndsTxnOfrAncSt { get; set; }
    }

}
