using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H200
{
    /// <summary>
    /// 基金交易确认期限查询(响应)
    /// </summary>
    public class ResponseA0541H200 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Repeating group of confirmation periods. It may be null when nothing is set. TrmDys
        /// holds the day count as a string, so it must be parsed before any date arithmetic.
        /// </summary>
        public List<TXNDNMTDCDGRP> TXNDNMTDCDGRP { get; set; }

    }


    /// <summary>
    /// 基金交易确认期限查询(重复组)
    /// </summary>
    public class TXNDNMTDCDGRP
    {
        /// <summary>
        /// 基金交易来源标识
        /// </summary>
        public string FndsTxnDnMtdCd { get; set; }
        /// <summary>
        /// 基金品种代码
        /// </summary> 
        public string FnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 交易期限天数
        /// </summary>
        public string TrmDys { get; set; }
    }
}
