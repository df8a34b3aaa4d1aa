using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R418
{
    /// <summary>
    /// P8-应收应付利息计算询价 
    /// </summary>
    public class ResponseA0551R418:ResponseMsgBodyEntity
    {
        /// <summary>
        /// 金融市场汇率兑换交易后利率
        /// </summary>
        public string FnMktIntRtExgAfIntRt { get; set; }

        /// <summary>
        /// 金融市场固定利率
        /// </summary>
        public string FnMktFixIR { get; set; }

        /// <summary>
        /// 金融市场汇率兑换交易后浮动利率
        /// </summary>
        public string FnMktIntRtExgAfFtIR { get; set; }

        /// <summary>
        /// 金融市场利率入账前一账户余额利率
        /// </summary>
        public string FnMktIntRtEAOBalIntRt { get; set; }

        /// <summary>
        /// 金融市场利率入账前余额进账金额
        /// </summary>
        public string FnMktIntRtEgAfOfsBlAm { get; set; }

        /// <summary>
        /// 金融市场利率入账前利率上浮交易后利率
        /// </summary>
        public string FnMktIntRtEFUpAfIntRt { get; set; }

        /// <summary>
        /// 金融市场汇率兑换FUA交易后浮动利率
        /// </summary>
        public string FnMktIntRtExgFUAfFtIR { get; set; }

        /// <summary>
        /// 金融市场入利FUA账户余额利率
        /// </summary>
        public string FnMktIntREFUAOBlIntRt { get; set; }

        /// <summary>
        /// 金融市场入利FUA账余进账金额
        /// </summary>
        public string FnMktIntRtEFUAOfsBlAm { get; set; }

        /// <summary>
        /// 金融市场浮动利率名称
        /// </summary>
        public string FnMktFtIRNm { get; set; }

        /// <summary>
        /// 金融市场外部利率
        /// </summary>
        public string FnMktExtrIntRt { get; set; }
        /// <summary>
        /// 金融市场利率汇率兑换EUA交易后浮动利率
        /// </summary>
        public string FnMktIntRtExgEndFtIR { get; set; }

        /// <summary>
        /// 金融市场利率入账前账户余额利率
        /// </summary>
        public string FnMktIntRtEEOBalIntRt { get; set; }

        /// <summary>
        /// 金融市场利率入账前AP账余进账金额
        /// </summary>
        public string FnMktIntRtEEndOfsBlAm { get; set; }
    }

}
