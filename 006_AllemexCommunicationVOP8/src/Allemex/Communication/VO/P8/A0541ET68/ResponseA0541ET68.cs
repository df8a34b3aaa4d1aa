using Allemex.Communication.VO.P8.A0541ET68;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET68
{
    /// <summary>
    /// 정산계좌 정보조회(프로그램이 자동으로 호출)  응답
    /// </summary>
    public class ResponseA0541ET68 : Allemex.Communication.Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// Both lists start empty, so a new instance never has null lists.
        /// </summary>
        public ResponseA0541ET68()
        {
            AccList = new List<Acc>();
            // Callers can add to or iterate FXGRP right after construction without a null check.
            FXGRP = new List<FX>();
        }

        /// <summary>
        /// 정산계좌배열
        /// </summary>
        public List<Acc> AccList;

        /// <summary>
        /// FX적용계좌그룹
        /// </summary>
        public List<FX> FXGRP;
 
    }

    /// <summary>
    /// 정산계좌
    /// </summary>
    public class Acc
    {
        /// <summary>
        /// 정산계좌유형코드
        /// </summary>
        public string SetlAccTpCd { get; set; }

        /// <summary>
        /// 계좌명
        /// </summary>
        public string AccNm { get; set; }

        /// <summary>
        /// 계좌 ID
        /// </summary>
        public string AccID { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }


        /// <summary>
        /// 현금교환코드
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// 예금계좌식별번호
        /// </summary>
        public string DpBkInNo { get; set; }

    }

    /// <summary>
    /// FX적용계좌그룹
    /// </summary>
    public class FX
    {
        /// <summary>
        /// 상품식별ID
        /// </summary>
        public string PDID { get; set; }

        public string PerTxnQot { get; set; }
    }
}
