/*
 * Defines the message bodies for the A0551R403 entrust tracking query. RequestA0551R403 carries
 * the filter values, and ResponseA0551R403 returns the matching rows as a list of
 * RateTrackingEntrustVO. The filters are the quote validity date window, business type, product,
 * customer, approver, workflow person and entrust status. Every field is a string kept exactly as
 * assigned, with no parsing or validation. The row type derives from ObservableObject, but its
 * setters only assign fields, so bound views are not told when a value changes after the row is
 * shown.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551R403
{
    /// <summary>
    /// 利率分红派息业务委托查询追踪VO
    /// </summary>
    public class RateTrackingEntrustVO : ObservableObject
    {
        /// <summary>
        /// Every backing field in this row type starts as null, so a property that is never
        /// assigned reads as null rather than empty.
        /// </summary>
        private string _fnMktInsnID;
        /// <summary>
        /// 柜台市盘商品ID
        /// </summary>
        public string FnMktInsnID
        {
            get { return _fnMktInsnID; }
            // Plain assignment with no Set call and no PropertyChanged, unlike RateEntrustVO, so a
            // binding does not refresh on its own when this changes. The same holds for every
            // setter in this class.
            set { _fnMktInsnID = value; }
        }

        private string _drvtBsnTpCd;
        /// <summary>
        /// 衍生品业务类别 字典表：260（DrvtBsnTp）：python：dict_poutrun_type
        /// </summary>
        public string DrvtBsnTpCd
        {
            get { return _drvtBsnTpCd; }
            set { _drvtBsnTpCd = value; }
        }

        /// <summary>
        /// Stored as a raw string. The summary names 0 as pending review, and no other value is
        /// mapped or checked here.
        /// </summary>
        private string _fnMktClntECEntrstStCd;
        /// <summary>
        /// 柜台市盘客户EC委托状态代码 ：266：python：“待审核”输0
        /// </summary>
        public string FnMktClntECEntrstStCd
        {
            get { return _fnMktClntECEntrstStCd; }
            set { _fnMktClntECEntrstStCd = value; }
        }

        private string _fnMkTnTpCd;
        /// <summary>
        /// 柜台市盘交易类型代码  python: "卖出" -> '1', "买入" -> '2', "行权" -> '3', "放弃行权" -> '4'
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return _fnMkTnTpCd; }
            set { _fnMkTnTpCd = value; }
        }

        /// <summary>
        /// The summary names three codes, 91, 92 and 99. The property stores any string without
        /// checking it against them.
        /// </summary>
        private string _txnPpsCd;
        /// <summary>
        /// 交易目的代码 91代客户交易92代自营交易99其他.
        /// </summary>
        public string TxnPpsCd
        {
            get { return _txnPpsCd; }
            set { _txnPpsCd = value; }
        }

        private string _aprvPsnID;
        /// <summary>
        /// 审核人ID.
        /// </summary>
        public string AprvPsnID
        {
            get { return _aprvPsnID; }
            set { _aprvPsnID = value; }
        }

        private string _aprvPsnNm;
        /// <summary>
        /// 审核人姓名
        /// </summary>
        public string AprvPsnNm
        {
            get { return _aprvPsnNm; }
            set { _aprvPsnNm = value; }
        }

        private string _wFEXTRPID;
        /// <summary>
        /// 工作流延续人ID
        /// </summary>
        public string WFEXTRPID
        {
            get { return _wFEXTRPID; }
            set { _wFEXTRPID = value; }
        }

        private string _wFEXTRPSTNM;
        /// <summary>
        /// 工作流延续人姓名
        /// </summary>
        public string WFEXTRPSTNM
        {
            get { return _wFEXTRPSTNM; }
            set { _wFEXTRPSTNM = value; }
        }

        private string _valDt;
        /// <summary>
        /// 交割日
        /// </summary>
        public string ValDt
        {
            get { return _valDt; }
            set { _valDt = value; }
        }

        private string _cptlTxnExDat;
        /// <summary>
        /// [资金交易日] 即柜台市盘合约到期日
        /// </summary>
        public string CptlTxnExDat
        {
            get { return _cptlTxnExDat; }
            set { _cptlTxnExDat = value; }
        }

        private string _nmlPnpCcyCd;
        /// <summary>
        /// 币种代码 字典表：70（Currency）menuId
        /// </summary>
        public string NmlPnpCcyCd
        {
            get { return _nmlPnpCcyCd; }
            set { _nmlPnpCcyCd = value; }
        }

        private string _BOPNmlPnAmt;
        /// <summary>
        /// 面额（现券、回购、远期、掉期、期权适用）
        /// </summary>
        public string BOPNmlPnAmt
        {
            get { return _BOPNmlPnAmt; }
            set { _BOPNmlPnAmt = value; }
        }

        private string _empID;
        /// <summary>
        /// 交易员ID 理财老师选择的是“交易员”.
        /// </summary>
        public string EmpID
        {
            get { return _empID; }
            set { _empID = value; }
        }

        /// <summary>
        /// Spelled EmpeNm here but EMPENM in RateEntrustVO, so copying values between the two types
        /// by property name will miss this field.
        /// </summary>
        private string _empeNm;
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string EmpeNm
        {
            get { return _empeNm; }
            set { _empeNm = value; }
        }

        private string _ittDt;
        /// <summary>
        /// 委托日期
        /// </summary>
        public string IttDt
        {
            get { return _ittDt; }
            set { _ittDt = value; }
        }
    }


    /// <summary>
    /// The properties are the query's filters. Each starts null and changes only when the caller
    /// assigns it.
    /// </summary>
    public class RequestA0551R403 : Communication.Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// Shares its name with RateEntrustVO.QtnVldStDt, where JsonIgnore is applied. Here there
        /// is no attribute, so Newtonsoft.Json does not exclude it from this request's body.
        /// </summary>
        private string _qtnVldStDt;
        /// <summary>
        /// 报价有效开始日期 根据nquoteStartDate、nquoteStartTime进行内部加工生成
        /// </summary>
        public string QtnVldStDt
        {
            get { return _qtnVldStDt; }
            set { _qtnVldStDt = value; }
        }

        private string _qtnVldEdDt;
        /// <summary>
        /// 报价有效终止日期 根据nquotedeadlineDate、nquotedeadlineTime进行内部加工生成
        /// </summary>
        public string QtnVldEdDt
        {
            get { return _qtnVldEdDt; }
            set { _qtnVldEdDt = value; }
        }

        private string _drvtBsnTpCd;
        /// <summary>
        /// 衍生品业务类别 字典表：260（DrvtBsnTp）：
        /// </summary>
        public string DrvtBsnTpCd
        {
            get { return _drvtBsnTpCd; }
            set { _drvtBsnTpCd = value; }
        }

        private string _fnMktInsnID;
        /// <summary>
        /// 柜台市盘商品ID
        /// </summary>
        public string FnMktInsnID
        {
            get { return _fnMktInsnID; }
            set { _fnMktInsnID = value; }
        }

        /// <summary>
        /// Only the request has a customer ID. RateTrackingEntrustVO has no customer field, so the
        /// rows do not carry this filter back.
        /// </summary>
        private string _cstID;
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID
        {
            get { return _cstID; }
            set { _cstID = value; }
        }

        private string _aprvPsnID;
        /// <summary>
        /// 审核人ID.
        /// </summary>
        public string AprvPsnID
        {
            get { return _aprvPsnID; }
            set { _aprvPsnID = value; }
        }

        private string _aprvPsnNm;
        /// <summary>
        /// 审核人姓名
        /// </summary>
        public string AprvPsnNm
        {
            get { return _aprvPsnNm; }
            set { _aprvPsnNm = value; }
        }

        private string _wFEXTRPID;
        /// <summary>
        /// 工作流延续人ID
        /// </summary>
        public string WFEXTRPID
        {
            get { return _wFEXTRPID; }
            set { _wFEXTRPID = value; }
        }

        private string _wFEXTRPSTNM;
        /// <summary>
        /// 工作流延续人姓名
        /// </summary>
        public string WFEXTRPSTNM
        {
            get { return _wFEXTRPSTNM; }
            set { _wFEXTRPSTNM = value; }
        }

        private string _fnMktClntECEntrstStCd;
        /// <summary>
        /// 柜台市盘客户EC委托状态代码 ：python：“待审核”输0
        /// </summary>
        public string FnMktClntECEntrstStCd
        {
            get { return _fnMktClntECEntrstStCd; }
            set { _fnMktClntECEntrstStCd = value; }
        }
    }

    /// <summary>
    /// Adds only the row list to ResponseMsgBodyEntity.
    /// </summary>
    public class ResponseA0551R403 : Communication.Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list starts null and this class never creates it, so a reader must handle null as
        /// well as an empty list.
        /// </summary>
        private System.Collections.Generic.List<RateTrackingEntrustVO> _trackListVO;
        /// <summary>
        /// 是List集合
        /// </summary>
        public System.Collections.Generic.List<RateTrackingEntrustVO> TrackListVO
        {
            get { return _trackListVO; }
            set { _trackListVO = value; }
        }
    }
}
