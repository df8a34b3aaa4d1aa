/*
 * Carries the A0551Z010 message bodies. A request names a customer, a currency pair and a list of
 * interval entries, each with a date, a time, a frequency code and a target price. The response
 * returns a record ID and message text. It also returns two groups: per-customer HdgAssInfoVo
 * entries, each holding IntervalInfoResp items, and HdgAssInfoSumVo summaries from the A0551Z011
 * namespace. Prices travel as strings, and a rounded numeric view of the target price is kept out
 * of JSON.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Core.Extension;
using Allemex.Communication;
using Newtonsoft.Json;
using Allemex.Communication.VO.P8.A0551Z011;

namespace Allemex.Communication.VO.P8.A0551Z010
{
    public class HdgAssInfoVo
    {
        /// <summary>
        /// Defaults to a five-space string rather than null, so an unset ID still holds a value.
        /// </summary>
        public string CstID { get; set; } = "     ";
        public string CcyPairEngShtNm { get; set; }
        public string FnMktBsnTpCd { get; set; }
        public List<IntervalInfoResp> IntervalInfoGroup { get; set; }
    }

    public class IntervalInfoReq
    {
        /// <summary>
        /// 客户交易日期
        /// </summary>
        public string TxnSrtDt { get; set; } = "";
        /// <summary>
        /// 客户交易时间
        /// </summary>
        public string TxnTmDt { get; set; } = "";
        /// <summary>
        /// 频度代码
        /// </summary>
        public string ShowFrqCd { get; set; }
        /// <summary>
        /// 目标价格
        /// </summary>
        public string TrgtPrc { get; set; }
    }

    public class IntervalInfoResp
    {
        public int Seq { get; set; }
        public string HdgAssRcrdID { get; set; }
        /// <summary>
        /// 锁汇编号
        /// </summary>
        public string ARMdSN { get; set; }
        /// <summary>
        /// 客户交易日期
        /// </summary>
        public string TxnSrtDt { get; set; }
        /// <summary>
        /// 客户交易时间
        /// </summary>
        public string TxnTmDt { get; set; }
        public string ExgSetlFrnCyAmt { get; set; }
        /// <summary>
        /// 目标价格信息
        /// </summary>
        /// <remarks>需传递目标价格信息(目标价格保存一直保持到次日00:00:00，为第一天投资建议过的标的保存到工作台)</remarks>
        public string TrgtPrc { get; set; }
        public string TxnPrc { get; set; }
        public string CurMktPrc { get; set; }

        /// <summary>
        /// Excluded from Newtonsoft.Json output, so only the string TrgtPrc is serialized. Rounds
        /// the converted value to 4 decimal places, so 7.123456 becomes 7.1235, and a NaN stays NaN
        /// through Math.Round.
        /// </summary>
        [JsonIgnore]
        public double TrgtPrcD => Math.Round(TrgtPrc.Object2Double(double.NaN), 4);
    }

    public class RequestA0551Z010 : RequestMsgBodyEntity
    {
        public string CstID { get; set; } = "     ";
        public string CcyPairEngShtNm { get; set; }

        public List<IntervalInfoReq> IntervalInfoGroup { get; set; }
    }

    public class ResponseA0551Z010 : ResponseMsgBodyEntity
    {
        public string HdgAssRcrdID { get; set; }
        /// <summary>
        /// 消息内容描述
        /// </summary>
        public string MsgCntrDsc { get; set; }

        public List<HdgAssInfoVo> HdgAssInfoGroup { get; set; }

        public List<HdgAssInfoSumVo> HdgAssInfoSumGroup { get; set; }
    }

}
