using Allemex.Common.UIFrame.View;
using System;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Manual quote returned for a trade. Prices that are calculated on are decimals, and the rest
    /// stays text.
    /// </summary>
    public class ManualQuotation
    {
        public string FXTNARID { get; set; }
        /// <summary>
        /// 报价
        /// </summary>
        public string MsgCntrDsc { get; set; }
        /// <summary>
        /// No meaning is stated for this field here. It holds raw text.
        /// </summary>
        public string HQInPrcExecCnt { get; set; }
        /// <summary>
        /// 最终结算价
        /// </summary>
        public string FrCltFxTnCstDstlPrc { get; set; }
        /// <summary>
        /// 交易金额1
        /// </summary>
        public string FrCltFxTnCcy1Amt { get; set; }
        /// <summary>
        /// 交易金额2
        /// </summary>
        public string FrCltFxTnCcy2Amt { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        public string FrCltFxTnPcsgStCd { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk { get; set; }
        /// <summary>
        /// 报价有效时间
        /// </summary>
        public string OfrVldTm { get; set; }
        /// <summary>
        /// 报价时间
        /// </summary>
        public string OfrTm { get; set; }
        /// <summary>
        /// 客户结汇价
        /// </summary>
        public Decimal? FrCltFxTnCstNrEndPrc { get; set; }
        /// <summary>
        /// 客户掉期点
        /// </summary>
        public Decimal? FrCltFxTnCstSwpPtNum { get; set; }
        /// <summary>
        /// 客户买价
        /// </summary>
        public Decimal? frcltfxtncstiadvsdprc { get; set; }
        /// <summary>
        /// 参考卖价
        /// </summary>
        public Decimal? srcTxcstPrc { get; set; }
    }
}
