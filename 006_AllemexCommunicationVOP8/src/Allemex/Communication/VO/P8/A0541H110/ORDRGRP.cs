namespace Allemex.Communication.VO.P8.A0541H110
{
    /// <summary>
    /// 交易处理台账
    /// </summary>
    public class ORDRGRP
    {
        /// <summary>
        /// 债券申报记录ID
        /// </summary>
        public string SmBsnCtfOfDOrdrRcrdID { get; set; }
        /// <summary>
        /// 存续条款录入ID
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }
        /// <summary>
        /// 竞价订单来源代码
        /// </summary>
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// 竞价订单状态代码
        /// </summary>
        public string CstBidOrdrStCd { get; set; }
        /// <summary>
        /// 金融工具代码
        /// </summary>
        public string FnMkTnDt { get; set; }
        /// <summary>
        /// 金融工具工具代码ID
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 金融工具工具名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary>
        /// 所属法人名称
        /// </summary>
        public string BlngLglPsnNm { get; set; }
        /// <summary>
        /// 所属法人ID
        /// </summary>
        public string BlngLglPsnID { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 债券分销订单ID
        /// </summary>
        public string SmBsnCtfOfDepSbsrbNum { get; set; }
        /// <summary>
        /// 意向ID
        /// </summary>
        public string IvsCmnt { get; set; }
        /// <summary>
        /// 债券分销订单确认ID
        /// </summary>
        public string SmBsnCtfODSbsrbCfmNum { get; set; }
        /// <summary>
        /// 机构区域代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// 网点简称
        /// </summary>
        public string TELTEVANInsChnShrtNm { get; set; }
        /// <summary>
        /// 合作方联动标识描述
        /// </summary>
        public string CntprCLDmsnDsc { get; set; }
        /// <summary>
        /// 交易者ID
        /// </summary>
        public string TrdrID { get; set; }
        /// <summary>
        /// 交易者名称
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 柜员号+柜员号名称
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 柜员姓名
        /// </summary>
        public string EMPENM { get; set; }
        /// <summary>
        /// 客户方号码
        /// </summary>
        public string CstCtcTel { get; set; }
        /// <summary>
        /// 客户手机号码
        /// </summary>
        public string MoveTelNo { get; set; }
        /// <summary>
        /// 预期收益金额
        /// </summary>
        public string ExpcMdnIncAmt { get; set; }
        /// <summary>
        /// 利差营业费用比例
        /// </summary>
        public string IntrBsnFeeRt { get; set; }
        /// <summary>
        /// 记录更新时间
        /// </summary>
        public string RcrdUdtDtTm { get; set; }

        /// <summary>
        /// 债券分销订单确认信息
        /// </summary>
        public System.Collections.Generic.List<VO.P8.A0541H110.ISSUPO> ISSUPo { get; set; }
    }
}
