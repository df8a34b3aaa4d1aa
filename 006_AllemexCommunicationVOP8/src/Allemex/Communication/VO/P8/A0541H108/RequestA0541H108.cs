/*
 * Request body for A0541H108: a few string codes plus a list of this namespace's ORDRVo entries.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H108
{
    public class RequestA0541H108 : Msg.RequestMsgBodyEntity
    {
        public string 栏位项目名称 { get; set; }

        public string RcrdMgTpCd { get; set; } //레코딩관리구분코드,
        public string SmBsnCtfOfDepQnAncID { get; set; } //사업자협약수수료정책ID,
        public string CstBidOrdrSrcCd { get; set; } //고객가입주문출처코드,
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<ORDRVo> ORDRGRP { get; set; } //주문GRP
    }
}
