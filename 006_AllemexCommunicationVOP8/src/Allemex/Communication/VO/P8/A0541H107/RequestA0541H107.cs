using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H107
{
    /// <summary>
    /// Request body for placing customer bond subscription orders. Every field is a string, so
    /// codes and identifiers go out exactly as set; the order lines travel in ORDRGRP, whose
    /// element type is ORDRVo.
    /// </summary>
    public class RequestA0541H107 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 레코드구분
        /// </summary>
        public string RcrdMgTpCd { get; set; }
        /// <summary>
        /// 고객입찰주문구분
        /// </summary>
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// 증권사신고서교부안내ID
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 직원명
        /// </summary>
        public string EMPENM { get; set; }
        /// <summary>
        /// 직원Id동명
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 근거참조시스템예비인자
        /// </summary>
        public string PDID { get; set; }
        /// <summary>
        /// 주문그룹
        /// </summary>
        public List<ORDRVo> ORDRGRP { get; set; }
    }
}
