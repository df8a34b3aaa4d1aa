/*
 * Carries one order record as a flat set of public, auto-implemented string properties, with no
 * behavior, validation or conversion of its own, so any meaning or format of a value is left to
 * the code that fills or reads it.
 */
namespace Allemex.Communication.VO.P8.A0551E662
{
    /// <summary>
    /// The class declares no constructor or initializers, so every property starts as null until
    /// assigned, and a reader must allow for null as well as empty strings.
    /// </summary>
    public class OdrListVO
    {
        public string MULTITENANCYID { get; set; }          /* 다중사용자ID */
        public string FXEtrsTxArID { get; set; }            /* fx체결거래영역ID */
        public string FrCltFxTnPDTpCd { get; set; }         /* fx화저래상품유형코드 */
        public string FnMkTnTpCd { get; set; }              /* 금융시장거래유형코드 */
        public string FnMktBsnTpCd { get; set; }            /* 금융시장업무구분코드 */
        public string FnMkTnDrcCd { get; set; }             /* 금융시장거래방향코드 */
        public string UseRelCd { get; set; }                /* 사용자관계코드 */
        public string CstID { get; set; }                   /* CUST관계ID */
        public string IPNm { get; set; }                    /* IP명 */
        public string IpArID { get; set; }                  /* IP영역ID */
        public string CpCtTpCd { get; set; }                /* 반대통화유형코드 */
        /// <summary>
        /// Amounts are held as text, so this type imposes no numeric type, scale or rounding; a
        /// consumer must parse them itself, and a non-numeric or empty value passes through
        /// unchecked.
        /// </summary>
        public string FrCltFxTnCcy1Amt { get; set; }        /* fx체결거래통화1금액 */
        public string FrCltFxTnCcy2Amt { get; set; }        /* fx체결거래통화2금액 */
        public string CcyPairEngShtNm { get; set; }         /* 통화쌍_영문약어명 */
        public string ValCcyCd { get; set; }                /* 가치통화코트 */
        public string CmdtyCcyCd { get; set; }              /* 대상통화코드 */
        public string DstlDrwCshExStCd { get; set; }        /* 확정지급현금환심사코드 */
        public string DstlDpstCshExStCd { get; set; }       /* 수정입금현금등록하다심사코드 */
        public string EntrstAmt { get; set; }               /* 위탁금액 */
        /// <summary>
        /// Prices, like the amounts, are plain strings; nothing here keeps the order, display and
        /// transaction prices consistent with one another.
        /// </summary>
        public string EntrstPrc { get; set; }               /* 위탁가격 */
        public string TxnPrc { get; set; }                  /* 거래가격 */
        public string BalshrtPcsgTpCd { get; set; }         /* 균형부족처짐유형코드 */
        public string DsplPrc { get; set; }                 /* 전시가격 */
        public string PntDif { get; set; }                  /* 포인트險差 */
        public string GrpInnrDealgInsID { get; set; }       /* 집단내부딜링기구ID */
        public string FXPrcDetrModCd { get; set; }          /* fx가격결정방식코드 */
        public string EBnkgBigAmtTxnInd { get; set; }       /* ebank대금액거래표시 */
        public string FnMktOfrTpCd { get; set; }            /* 금융시장쌓기유형코드 */
        public string FrCltFxTnOdrStCd { get; set; }        /* fx체결거래주문상황코드 */
        public string OrgInstRgonCd { get; set; }           /* 소속된기관온라인인원코드 */
        public string HdlInsID { get; set; }                /* 딜링기구ID */
        public string ChnlTpCd { get; set; }                /* 채널유형코드 */
        public string ChnlLrgClssCd { get; set; }           /* 채널구역사이분류코드 */
        public string ChnlSmlCgyCd { get; set; }            /* 채널소류코드 */
        /// <summary>
        /// Date and time values are strings with no enforced format, so any comparison or parsing
        /// depends on an agreed layout between writer and reader.
        /// </summary>
        public string PdOrdVldDtTm { get; set; }            /* 상품주문유효일시 */
        public string TxnDt { get; set; }                   /* 거래날짜 */
        public string TxnTm { get; set; }                   /* 거래시간 */
        public string DstnEntrstPrcPnt { get; set; }        /* 지정위탁가격포인트 */
        public string PdOrdTpCd { get; set; }               /* 상품주문유형코드 */
        public string LtstPrc { get; set; }                 /* 최신가격 */
        public string FrCltFxTnCcy1DstlAmt { get; set; }    /* fx체결거래통화1확정금액 */
        public string FrCltFxTnCcy2DstlAmt { get; set; }    /* fx체결거래통화2확정금액 */

        /// <summary>
        /// The properties from here to the end have no descriptive comment; they follow the same
        /// rule as those above, being unchecked strings that default to null.
        /// </summary>
        public string StplsEntrstPrc { get; set; }
        public string StplsDsplPrc { get; set; }
        public string ExecTpInd { get; set; }
        public string AccID { get; set; }
        public string CcyCd { get; set; }
        public string MrgnCshExStCd { get; set; }
        public string StplsTxnPrc { get; set; }
        public string StplsPntDif { get; set; }
        public string OdrMDlTpCd { get; set; }
        public string DstlDlvDt { get; set; }
        public string CstMDlPrc { get; set; }
        public string DstnEntrstStlsPPntDif { get; set; }
        public string TnCcyCd { get; set; }
        public string DstlTxnDdlnCd { get; set; }
    }
}
