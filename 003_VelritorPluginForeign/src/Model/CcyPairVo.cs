namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 保税相关-币种比价可运用金额查询请求model
    /// </summary>
    public class CcyPairVo
    {
        /// <summary>
        /// 币种成交方式代码
        /// </summary>
        public string FXPrcDetrModCd{ get; set; }

        /// <summary>
        /// 外汇成交币种结算方式代码
        /// </summary>
        public string FnMkTnTpCd{get;set;}

        /// <summary>
        /// 货币对英文缩写
        /// </summary>
        public string CcyPairEngShtNm{get;set;}
        /// <summary>
        /// 商品货币代码
        /// </summary>
        public string CmdtyCcyCd{get;set;}
        /// <summary>
        /// 计价货币代码
        /// </summary>
        public string ValCcyCd{get;set;}
        /// <summary>
        /// 描述
        /// </summary>
        public string Dsc{get;set;}
        /// <summary>
        /// 即期汇率小数点位数
        /// </summary>
        public string SpotExrtSnbit{get;set;}
        /// <summary>
        /// 远期价格小数点精度数值
        /// </summary>
        public string FwdPrcDecdgtVal{get;set;}
        /// <summary>
        /// 现金SN标志
        /// </summary>
        public string CashSnBit{get;set;}
        /// <summary>
        /// 预留SN标志
        /// </summary>
        public string RsrvSnBit{get;set;}
        /// <summary>
        /// 清算方式代码
        /// </summary>
        public string CrBtModCd{get;set;}
        /// <summary>
        /// 约定清算方式代码
        /// </summary>
        public string AgrmdcmlCrBtModCd{get;set;}
        /// <summary>
        /// 报价货币英文代码
        /// </summary>
        public string OfrdCcyEngCd{get;set;}
        /// <summary>
        /// 估价货币英文代码
        /// </summary>
        public string OfrCcyEngCd{get;set;}
        /// <summary>
        /// 条件值1描述
        /// </summary>
        public string CndVal1Dsc{get;set;}
        /// <summary>
        /// 条件值2描述
        /// </summary>
        public string CndVal2Dsc{get;set;}
        /// <summary>
        /// 远期互换返回即期调整百分记
        /// </summary>
        public string FwdSwapToSpotAdjPctg{get;set;}
        /// <summary>
        /// 汇率加减点类型代码
        /// </summary>
        public string ExRtPlsMnNuPcTpCd{get;set;}
    }
}
