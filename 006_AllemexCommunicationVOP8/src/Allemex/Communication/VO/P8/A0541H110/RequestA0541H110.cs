using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H110
{
    /// <summary>
    /// 交易处理台账请求
    /// </summary>
	public class RequestA0541H110 : Allemex.Communication.Msg.RequestMsgBodyEntity
	{
		/// <summary>
		/// 待处理查询标志
		/// </summary>
		public string EnqrInd { get; set; }
        /// <summary>
        /// 存续条款录入ID
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }
        /// <summary>
        /// 竞价订单来源代码
        /// </summary>
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// 发行开始日期
        /// </summary>
        public string IssuStDt { get; set; }
        /// <summary>
        /// 发行结束日期
        /// </summary>
        public string IssuEdDt { get; set; }
        /// <summary>
        /// 起息日开始日期
        /// </summary>
        public string StrtValDt { get; set; }
        /// <summary>
        /// 止息日结束日期
        /// </summary>
        public string EndValDt { get; set; }
        /// <summary>
        /// 期限群组
        /// </summary>
        public System.Collections.Generic.List<VO.P8.A0541H110.QXGRP> QXGRP { get; set; }
        /// <summary>
        /// 业务机构群组
        /// </summary>
        public System.Collections.Generic.List<VO.P8.A0541H110.YXJGGRP> YXJGGrp { get; set; }
        /// <summary>
        /// 债券简称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary>
        /// 债券息票类型代码
        /// </summary>
        public string BondCpnTpCd { get; set; }
        /// <summary>
        /// 交易日期开始
        /// </summary>
        public string TxnDtStrt { get; set; }
        /// <summary>
        /// 交易日期结束
        /// </summary>
        public string TxnDtEnd { get; set; }
        /// <summary>
        /// 竞价订单状态代码
        /// </summary>
        public string CstBidOrdrStCd { get; set; }
        /// <summary>
        /// 金融工具工具代码ID
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 业务合作法人客户
        /// </summary>
        public string BlngLglPsnID { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }
	}
}
