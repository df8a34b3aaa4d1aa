namespace Allemex.Communication.VO.P8.A0541H217
{
    /// <summary>
    /// 未成交计划交易报文，单组
    /// </summary>
    public class ZJCJOUTGRP
    {
        /// <summary>
        /// 基金交易方案ID
        /// </summary>
        public string FndsTxnOfrDtlID { get; set; }
        /// <summary>
        /// 基金品种代码
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 下单日期
        /// </summary>
		public string ActPrchDys { get; set; }
        /// <summary>
        /// 执行日期
        /// </summary>
		public string ValDt { get; set; }
        /// <summary>
        /// 失效日期
        /// </summary>
		public string ExDat { get; set; }
        /// <summary>
        /// 交易修改代码
        /// </summary>
		public string FndsTxnOfrModCd { get; set; }
        /// <summary>
        /// 交易处理状态
        /// </summary>
		public string FndsTxnOfrPrcDsc { get; set; }
        /// <summary>
        /// 货币代码
        /// </summary>
		public string CcyCd { get; set; }
        /// <summary>
        /// 基金交易方案确认状态
        /// </summary>
		public string FndsTxnOfrAncSt { get; set; }    
        
    }


}
