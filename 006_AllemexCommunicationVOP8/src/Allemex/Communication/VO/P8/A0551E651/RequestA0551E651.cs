using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E651
{
    /// <summary>
    /// Request body for applying for a large currency purchase. The application amount is a string,
    /// so its precision and decimal format pass through exactly as the caller writes them. Nothing
    /// here checks that it is numeric or positive. Several fields repeat those in the status query,
    /// and the values should match when that query later looks up this application.
    /// </summary>
    public class RequestA0551E651:RequestMsgBodyEntity
    {
        /// <summary>
        /// [外汇交易所客户平台编号]
        ///</summary>
        public string FrCltFxTnPDTpCd { get; set; }

        /// <summary>
        /// [客户ID]
        ///</summary>
        public string CstID { get; set; }

        /// <summary>
        /// [外汇交易所交易商代码]
        ///</summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// [机构名称]
        ///</summary>
        public string IPNm { get; set; }

        /// <summary>
        /// [货币对英文简称]
        ///</summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// [申请金额]
        ///</summary>
        public string AplyAmt { get; set; }

        /// <summary>
        /// [客户方外汇交易所交易商ARID]
        ///</summary>
        public string FrCltFnMkTnARID { get; set; }

        /// <summary>
        /// [外汇交易所交易员类型代码]
        ///</summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// [外汇交易所业务类型代码]
        ///</summary>
        public string FnMktBsnTpCd { get; set; }

        /// <summary>
        /// This and the other unlabelled fields are also plain strings. An unset field stays null
        /// and, under Newtonsoft.Json defaults, is still written to the message as null rather than
        /// left out.
        /// </summary>
        public string DstlTxnDdlnCd { get; set; }

        public string TxnCcyCd { get; set; }

        /// <summary>
        /// [客户方外汇交易所资金性质代码]
        ///</summary>
        public string FrCltFxTnFndsCharCd { get; set; }

        public string StatCdNmSbjCharCd { get; set; }

        public string StatCdNmSBdyCharCd { get; set; }

        /// <summary>
        /// [SAFE交易ID]
        ///</summary>
        public string SAFETxnID { get; set; }

        public string SAFEExStUseCd { get; set; }

        /// <summary>
        /// [SAFE批次申购编号DSC]
        ///</summary>
        public string SAFEBtchPtsIDDsc { get; set; }

        public string ExStDtlUseDsc { get; set; }

        /// <summary>
        /// [备注]
        ///</summary>
        public string Rmrk { get; set; }

        public string SmyCd { get; set; }

        public string AncInd { get; set; }

        /// <summary>
        /// [Ccy1账号]
        ///</summary>
        public string FrCltFxTnDslCcy1AccNo { get; set; }

        /// <summary>
        /// [Ccy2账号]
        ///</summary>
        public string FrCltFxTnDslCcy2AccNo { get; set; }

        /// <summary>
        /// [Ccy1现钞汇出地代码]
        ///</summary>
        public string Ccy1CshExStCd { get; set; }

        /// <summary>
        /// [Ccy2现钞汇出地代码]
        ///</summary>
        public string Ccy2CshExStCd { get; set; }

        /// <summary>
        /// [手机号]
        ///</summary>
        public string MblPhNo { get; set; }
    }
}
