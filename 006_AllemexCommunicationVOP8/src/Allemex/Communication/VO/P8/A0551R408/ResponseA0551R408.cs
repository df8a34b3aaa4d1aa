using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R408
{
    /// <summary>
    /// Reply body for the price-confirmation request. Every scalar field is a string, so times,
    /// dates, amounts and codes arrive and are held as sent, with no parsing or range check here.
    /// The two list properties start null. They stay null unless the message fills them, so callers
    /// must check for null before iterating.
    /// </summary>
    public class ResponseA0551R408 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 고객가격확인유효기간시간(M)
        /// <summary>
        public string CstPrcCfmOvdTm { get; set; }
        /// <summary>
        /// 영업점가격확인유효기간시간(M)
        /// <summary>
        public string BrPrcCfmOvdTm { get; set; }
        /// <summary>
        /// 고객가격확인유효폐사기간
        /// <summary>
        public string CstPrcCfmVldPcsgDrtn { get; set; }
        /// <summary>
        /// 영업점가격확인유효폐사기간
        /// <summary>
        public string BrPrcCfmVldPcsgDrtn { get; set; }
        /// <summary>
        /// 고객ID
        /// <summary>
        public string CstID { get; set; }
        /// <summary>
        /// 고객명
        /// <summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 금융투자업체투자상품ID
        /// <summary>
        public string FnMktInsnID { get; set; }
        /// <summary>
        /// 거래처리코드
        /// <summary>
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// 거래일자
        /// <summary>
        public string TxnDt { get; set; }
        /// <summary>
        /// 금융투자업체업종구분코드(ISIN)
        /// <summary>
        public string FnMktBsnCgyCd { get; set; }
        /// <summary>
        /// 금융투자업체거래유형
        /// <summary>
        public string FnMkTnTpCd { get; set; }
        /// <summary>
        /// 가격전일기준일자
        /// <summary>
        public string ValDt { get; set; }
        /// <summary>
        /// 자본금거래만기일자
        /// <summary>
        public string CptlTxnExDat { get; set; }
        /// <summary>
        /// BOP액면가금액
        /// <summary>
        public string BOPNmlPnAmt { get; set; }
        /// <summary>
        /// 액면가통화코드
        /// <summary>
        public string NmlPnpCcyCd { get; set; }
        /// <summary>
        /// 금융투자업체거래조회수단코드
        /// <summary>
        public string FnMkTnEnqyMtdCd { get; set; }
        /// <summary>
        /// 금융투자업체클라이언트종단파일경로
        /// <summary>
        public string FnMktClntEndFileRte { get; set; }
        /// <summary>
        /// 매수측___표준금융중개회사간거래Group
        /// <summary>
        public List<ToHBBnkTxnGRP> ToHBBnkTxnGRP { get; set; }
        /// <summary>
        /// 매도측___표준금융중개회사고객응답Group
        /// <summary>
        public List<ToCstReplyGRP> ToCstReplyGRP { get; set; }
        
        /// <summary>
        /// The empty constructor leaves every property at its default: null for strings and lists.
        /// A serializer can build the object and then set only the fields present in the message.
        /// </summary>
        public ResponseA0551R408()
        {
            
        }
    }
}
