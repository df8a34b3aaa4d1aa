namespace Allemex.Communication.VO.P8.A0551E497
{
    /// <summary>费用信息</summary>
    public class PriceList
    {
        /// <summary>寄件方建议基本资费</summary>
        public string FrCltFxTnCstDstlPrc { get; set; }

        /// <summary>寄件方建议续重资费 </summary>
        public string FrCltFxTnCstNrEndPrc { get; set; }

        /// <summary>寄件方建议托寄物保价费</summary>
        public string FrCltFxTnCstSwpPtNum { get; set; }

        /// <summary>寄件方协商基本资费</summary>
        public string CostDstlPrc { get; set; }

        /// <summary>寄件方协商续重资费   </summary>
        public string CostNrEndPrc { get; set; }

        /// <summary>寄件方协商托寄物保价费</summary>
        public string CostSwpPtNum { get; set; }

        /// <summary>寄件方资费核算日期</summary>
        public string FrCltFxTnCSValDatePrc { get; set; }

        /// <summary>  寄件方网寄费</summary>
        public string FrCltFxTnCNEdSwpPtNum { get; set; }

        /// <summary> 寄件方代收款手续费</summary>
        public string FrCltFxTnCDslSwpPtNum { get; set; }
    }
}
