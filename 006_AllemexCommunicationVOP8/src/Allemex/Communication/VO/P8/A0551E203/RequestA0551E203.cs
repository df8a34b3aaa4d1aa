using System;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E203
{
    /// <summary>
    /// 申请即期结售汇信息登记
    /// </summary>
    public class RequestA0551E203 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 机构国家地区代码
        /// </summary>
        /// 
        [JsonProperty("OrgInstRgonCd")]
        public String OrgInstRgonCd { get; set; }

        /// <summary>
        /// 处理机构标识码
        /// </summary>
        /// 
        [JsonProperty("HdlInsID")]
        public String HdlInsID { get; set; }

        /// <summary>
        /// 交易流水标识
        /// </summary>
        /// 
        [JsonProperty("TxnTrID")]
        public String TxnTrID { get; set; }

        /// <summary>
        /// 客户结售汇交易类型代码
        /// </summary>
        /// 
        [JsonProperty("FrCltFxTnPDTpCd")]
        public String FrCltFxTnPDTpCd { get; set; }

        /// <summary>
        /// 外汇业务所属业务类型代码
        /// </summary>
        /// 
        [JsonProperty("FnMktBsnTpCd")]
        public String FnMktBsnTpCd { get; set; }

        /// <summary>
        /// 外汇市场交易类型代码
        /// </summary>
        /// 
        [JsonProperty("FnMkTnTpCd")]
        public String FnMkTnTpCd { get; set; }

        /// <summary>
        /// 货币对英文简称
        /// </summary>
        /// 
        [JsonProperty("CcyPairEngShtNm")]
        public String CcyPairEngShtNm { get; set; }

        /// <summary>
        /// 外汇市场交易方向代码
        /// </summary>
        /// 
        [JsonProperty("FnMkTnDrcCd")]
        public String FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 外汇交易电子化渠道代码
        /// </summary>
        /// 
        [JsonProperty("FxFwdTxnModCd")]
        public String FxFwdTxnModCd { get; set; }

        /// <summary>
        /// 金融衍生品/结构性产品标志
        /// </summary>
        /// 
        [JsonProperty("GrcPrdInd")]
        public String GrcPrdInd { get; set; }

        /// <summary>
        /// 境内最晚交易截止时间代码
        /// </summary>
        /// 
        [JsonProperty("NrEndTxnDdlnCd")]
        public String NrEndTxnDdlnCd { get; set; }

        /// <summary>
        /// 境内最晚交易交割日
        /// </summary>
        /// 
        [JsonProperty("NrEndDlvDt")]
        public String NrEndDlvDt { get; set; }

        /// <summary>
        /// 境外最晚交易交割时间代码
        /// </summary>
        /// 
        [JsonProperty("DstlTxnDdlnCd")]
        public String DstlTxnDdlnCd { get; set; }

        /// <summary>
        /// 境外最晚交易交割日
        /// </summary>
        /// 
        [JsonProperty("DstlDlvDt")]
        public String DstlDlvDt { get; set; }

        /// <summary>
        /// 客户结售汇交易衍生产品起始日
        /// </summary>
        /// 
        [JsonProperty("FrCltFxTnGrcPrdSDDt")]
        public String FrCltFxTnGrcPrdSDDt { get; set; }

        /// <summary>
        /// 客户结售汇交易货币1境外交割金额
        /// </summary>
        /// 
        [JsonProperty("FrCltFxTnCcy1DstlAmt")]
        public String FrCltFxTnCcy1DstlAmt { get; set; }

        /// <summary>
        /// 客户结售汇交易货币2境外交割金额
        /// </summary>
        /// 
        [JsonProperty("FrCltFxTnCcy2DstlAmt")]
        public String FrCltFxTnCcy2DstlAmt { get; set; }

        /// <summary>
        /// 客户结售汇交易客户境外交割价
        /// </summary>
        /// 
        [JsonProperty("FrCltFxTnCstDstlPrc")]
        public String FrCltFxTnCstDstlPrc { get; set; }

        /// <summary>
        /// 浮动幅度值
        /// </summary>
        /// 
        [JsonProperty("FltRngVal")]
        public String FltRngVal { get; set; }

        /// <summary>
        /// 特殊业务标识
        /// </summary>
        /// 
        [JsonProperty("SpclBsnInd")]
        public String SpclBsnInd { get; set; }

        /// <summary>
        /// 商品货币代码
        /// </summary>
        /// 
        [JsonProperty("CmdtyCcyCd")]
        public String CmdtyCcyCd { get; set; }

        /// <summary>
        /// 价值货币代码
        /// </summary>
        /// 
        [JsonProperty("ValCcyCd")]
        public String ValCcyCd { get; set; }

        /// <summary>
        /// 交易日志标识
        /// </summary>
        /// 
        [JsonProperty("TxnJrnlId")]
        public String TxnJrnlId { get; set; }

        /// <summary>
        /// 本地年月日
        /// </summary>
        /// 
        [JsonProperty("LclYrMoDay")]
        public String LclYrMoDay { get; set; }

        /// <summary>
        /// 本地时分秒
        /// </summary>
        /// 
        [JsonProperty("LclHrGrdScnd")]
        public String LclHrGrdScnd { get; set; }

        /// <summary>
        /// ^TIMESTAMP^
        /// </summary>
        /// 
        [JsonProperty("Tms")]
        public String Tms { get; set; }

        /// <summary>
        /// 机构级别代码
        /// </summary>
        /// 
        [JsonProperty("RgonCgyCd")]
        public String RgonCgyCd { get; set; }

        /// <summary>
        /// 响应银行信息内容主体描述
        /// </summary>
        /// 
        [JsonProperty("RspbBrMsgCntrPcsDsc")]
        public String RspbBrMsgCntrPcsDsc { get; set; }

        /// <summary>
        /// 结售汇请求编号
        /// </summary>
        /// 
        [JsonProperty("FxTnARID")]
        public String FxTnARID { get; set; }

        /// <summary>
        /// 复核交易标识
        /// </summary>
        /// 
        [JsonProperty("RvwTrID")]
        public String RvwTrID { get; set; }

        /// <summary>
        /// 客户号
        /// </summary>
        /// 
        [JsonProperty("CstID")]
        public String CstID { get; set; }

        /// <summary>
        /// 网点名称
        /// </summary>
        /// 
        [JsonProperty("IPNm")]
        public String IPNm { get; set; }

        /// <summary>
        /// 即期交易标识
        /// </summary>
        /// 
        [JsonProperty("ShrctLockPrcTxnInd")]
        public String ShrctLockPrcTxnInd { get; set; }

        /// <summary>
        /// 客户手机号
        /// </summary>
        /// 
        [JsonProperty("MblPhNo")]
        public String MblPhNo { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        /// 
        [JsonProperty("ExecTpInd")]
        public String ExecTpInd { get; set; }

        /// <summary>
        /// 交易货币代码
        /// </summary>
        /// 
        [JsonProperty("TnCcyCd")]
        public String TnCcyCd { get; set; }
    }
}
