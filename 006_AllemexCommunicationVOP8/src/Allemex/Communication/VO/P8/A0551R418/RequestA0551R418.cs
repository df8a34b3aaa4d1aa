using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R418
{
    /// <summary>
    /// P8-应收应付利息计算询价 
    /// </summary>
    public class RequestA0551R418:RequestMsgBodyEntity
    {
        /// <summary>
        /// 金融机构交易代码
        /// </summary>
        public string FnMkTnInsnID { get; set; }

        /// <summary>
        /// 营运名义本金货币代码
        /// </summary>
        public string BOPNmlPnpCcyCd { get; set; }

        /// <summary>
        /// 金融市场固定利率
        /// </summary>
        public string FnMktFixIR { get; set; }

        /// <summary>
        /// 金融市场浮动利率名称
        /// </summary>
        public string FnMktFtIRNm { get; set; }

        /// <summary>
        /// 会计方向
        /// </summary>
        public string AcMns { get; set; }

        /// <summary>
        /// 交易方式代码
        /// </summary>
        public string TxnPpsCd { get; set; }

        /// <summary>
        /// 成本归集代码
        /// </summary>
        public string CostDrcCd { get; set; }

        /// <summary>
        /// 计息频率对应月份
        /// </summary>
        public string IntArRlCd { get; set; }

        /// <summary>
        /// 付息日首交易对应计息频率
        /// </summary>
        public string DrwSdIntArRlCd { get; set; }

        /// <summary>
        /// 收息日利本金合约检查
        /// </summary>
        public List<RateFlowItem> RateFlow { get; set; }
    }

    /// <summary>
    /// One principal flow of the interest inquiry, held in RateFlow of the request. Amount, term in
    /// days and both dates are all strings, so their format and parsing are left to the caller.
    /// Nothing here checks that TxnTrmDys matches the span between ValDt and ExDat. RateFlow has no
    /// initializer, so it stays null until a list is assigned.
    /// </summary>
    public class RateFlowItem
    {
        /// <summary>
        /// 营运名义本金流账户
        /// </summary>
        public string BOPNmlPnAmt { get; set; }

        /// <summary>
        /// 交易期限天数
        /// </summary>
        public string TxnTrmDys { get; set; }

        /// <summary>
        /// 生效日期
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 到期对象
        /// </summary>
        public string ExDat { get; set; }
    }

}
