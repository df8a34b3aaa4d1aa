using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E652
{
    /// <summary>
    /// Request body for querying the approval status of large currency purchases. Every field,
    /// including the dates, is a plain string, so callers must supply values already in the format
    /// the server expects. Nothing here validates or converts them. With Newtonsoft.Json defaults,
    /// each property name becomes the field name in the message, so renaming a property changes the
    /// message itself.
    /// </summary>
    public class RequestA0551E652:RequestMsgBodyEntity
    {
        /// <summary>
        /// [外汇交易所客户平台编号]
        ///</summary>
        public string FrCltFxTnPDTpCd { get; set; }

        /// <summary>
        /// [外汇交易所业务类型代码]
        ///</summary>
        public string FnMktBsnTpCd { get; set; }

        /// <summary>
        /// [申请日期]
        ///</summary>
        public string AplyDt { get; set; }

        /// <summary>
        /// [出证日期]
        ///</summary>
        public string CODt { get; set; }

        /// <summary>
        /// [客户ID]
        ///</summary>
        public string CstID { get; set; }

        /// <summary>
        /// [机构名称]
        ///</summary>
        public string IPNm { get; set; }

        /// <summary>
        /// [外汇交易所交易商代码]
        ///</summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// [货币对英文简称]
        ///</summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// [企业大额购汇额度审核人员代码]
        ///</summary>
        public string EBnkgBigAmtLmtAhnStCd { get; set; }

        /// <summary>
        /// [客户方外汇交易所交易商ARID]
        ///</summary>
        public string FrCltFnMkTnARID { get; set; }

        /// <summary>
        /// [交易处理机构ID]
        ///</summary>
        public string HdlInsID { get; set; }

        /// <summary>
        /// [客户方外汇交易所交易状态代码]
        ///</summary>
        public string FrCltFxTnPcsgStCd { get; set; }

        /// <summary>
        /// [请求报文唯一性编号]
        ///</summary>
        public string RqsMsgIDNo { get; set; }

        /// <summary>
        /// [外汇交易所交易员类型代码]
        ///</summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// [交易ID]
        ///</summary>
        public string InrTxnID { get; set; }

        /// <summary>
        /// [渠道类型代码]
        ///</summary>
        public string ChnlTpCd { get; set; }

        /// <summary>
        /// [渠道大类代码]
        ///</summary>
        public string ChnlLrgClssCd { get; set; }

        /// <summary>
        /// [渠道小类代码]
        ///</summary>
        public string ChnlSmlCgyCd { get; set; }
    }
}
