using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C470
{
    /// <summary>
    /// Request body for a bulk commodity order. The top-level direction and order price fields sit
    /// beside PrcGRP, which holds one Vogrp per additional price leg.
    /// </summary>
    public class RequestA0551C470 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 기관약칭
        /// </summary>
        public string ArNm { get; set; }
        /// <summary>
        /// 기관고객명
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 기관고객ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 거래유형코드
        /// </summary>
        public string TxnVrtyECD { get; set; }
        /// <summary>
        /// 상품_관련_품종ID
        /// </summary>
        public string CmdtyARVrtyID { get; set; }
        /// <summary>
        /// 상품대분류코드
        /// </summary>
        public string CmdtyLrgClssCd { get; set; }
        /// <summary>
        /// 벌크상품_고객_주문가격
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }
        /// <summary>
        /// 선물옵션_선물_방향_코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 거래출력구분코드
        /// </summary>
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// 상품_관련_ID
        /// </summary>
        public string CmdtyARID { get; set; }
        /// <summary>
        /// 개인_핸드폰_번호
        /// </summary>
        public string PerHndNum { get; set; }
        /// <summary>
        /// 선물정보그룹
        /// </summary>
        public List<Vogrp> PrcGRP {get;set;}
        /// <summary>
        /// PrcGRP is not initialised here, so it stays null until a caller assigns a list.
        /// </summary>
        public RequestA0551C470() {
        }
    }

    /// <summary>
    /// One price leg of a bulk order: a direction code paired with its order price, both carried as
    /// strings.
    /// </summary>
    public class Vogrp {
        /// <summary>
        /// 선물옵션_시장_방향_코드_1
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 벌크상품_CST_PD_ORD_PRC1
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }
        public Vogrp() {
        }
    }

    /// <summary>
    /// Response to the bulk order, carrying a transaction number plus separate sell and buy order
    /// numbers.
    /// </summary>
    public class ResponseA0551C470 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 거래번호
        /// </summary>
        public string TxnNum { get; set; }
        /// <summary>
        /// 매도_주문_번호
        /// </summary>
        public string SellNum { get; set; }
        /// <summary>
        /// 매수_주문_번호
        /// </summary>
        public string BuyNum { get; set; }
        public ResponseA0551C470() {
        }
    }
}
