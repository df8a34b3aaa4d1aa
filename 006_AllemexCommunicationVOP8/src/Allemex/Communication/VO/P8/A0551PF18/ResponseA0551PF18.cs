using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551PF18
{
    /// <summary>
    /// FwdOptOGroup holds FwdOptOVO entries, not the FwdOptDVO type declared below, and may be null
    /// or empty.
    /// </summary>
    public class ResponseA0551PF18 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 外汇（OUT）
        /// </summary>
        public List<FwdOptOVO> FwdOptOGroup { get; set; }
        /// <summary>
        /// TELTEVAN 处理机构 ID
        /// </summary>
        public string HdlInsID { get; set; }
    }
    /// <summary>
    /// Every price and swap-point field is a nullable decimal, so a missing value stays null rather
    /// than zero and callers must tell the two apart before doing arithmetic. Customer and cost
    /// figures sit side by side, with customer and cost swap points as separate fields. The two
    /// suffix-2 prices duplicate the meaning of the end and session customer prices, so which one a
    /// caller reads matters.
    /// </summary>
    public class FwdOptDVO
    {
        /// <summary>
        /// 金融市场买卖方向代码
        /// </summary>
        public string FnMktBySlDrcCd { get; set; }
        /// <summary>
        /// 外汇交易型产品客户结束价格
        /// </summary>
        public decimal? FrCltFxTnCstNrEndPrc { get; set; }
        /// <summary>
        /// 外汇交易型产品客户一次会话价格
        /// </summary>
        public decimal? FrCltFxTnCstDstlPrc { get; set; }
        /// <summary>
        /// 客户掉期点数
        /// </summary>
        public decimal? CstSwpPtNum { get; set; }
        /// <summary>
        /// 成本结束价格
        /// </summary>
        public decimal? CostNrEndPrc { get; set; }
        /// <summary>
        /// 成本会话价格
        /// </summary>
        public decimal? CostDstlPrc { get; set; }
        /// <summary>
        /// 成本掉期点数
        /// </summary>
        public decimal? CostSwpPtNum { get; set; }
        /// <summary>
        /// 外汇交易型产品客户结束掉期点数
        /// </summary>
        public decimal? FrCltFxTnCNEdSwpPtNum { get; set; }
        /// <summary>
        /// 外汇交易型产品客户开始掉期点数
        /// </summary>
        public decimal? FrCltFxTnCDslSwpPtNum { get; set; }
        /// <summary>
        /// 外汇交易型产品客户 S/T 点过平价价格
        /// </summary>
        public decimal? FrCltFxTnCSValDatePrc { get; set; }
        /// <summary>
        /// 成本浮动点差
        /// </summary>
        public decimal? CostFltPntDif { get; set; }
        /// <summary>
        /// 外汇交易型产品客户会话价格
        /// </summary>
        public decimal? FrCltFxTnCstDstlPrc2 { get; set; }
        /// <summary>
        /// 外汇交易型产品客户结束价格
        /// </summary>
        public decimal? FrCltFxTnCstNrEndPrc2 { get; set; }

    }
}
