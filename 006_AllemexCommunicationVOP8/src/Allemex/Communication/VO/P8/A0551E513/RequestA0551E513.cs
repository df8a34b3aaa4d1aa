using Allemex.Communication.Msg;
using System.Collections.Generic;



namespace Allemex.Communication.VO.P8.A0551E513
{
    /// <summary>
    /// 外汇贷款延期申请
    /// </summary>
    public class RequestA0551E513:RequestMsgBodyEntity
    {
   
        #region 请求对象属性对应类

        /// <summary>
        /// 查询条件组
        /// </summary>
        private System.Collections.Generic.List<QueryCondition> _QueryConditionGroup;
        /// <summary>
        /// 请求系统标识
        /// </summary>
        private string _RqsMsgIDNo;
        /// <summary>
        /// 本次查询记录数
        /// </summary>
        private string _RECINPAGE;
        /// <summary>
        /// 显示第几页
        /// </summary>
        private string _PAGEJUMP;
        /// <summary>
        /// 机构地区代码
        /// </summary>
        private string _OrgInstRgonCd;
        /// <summary>
        /// 经办机构
        /// </summary>
        private string _HdlInsID;
        /// <summary>
        /// 交易起始时间
        /// </summary>
        private string _TxnDtStrt;
        /// <summary>
        /// 交易截止时间
        /// </summary>
        private string _TxnDtEnd;
        /// <summary>
        /// 授信延期日期
        /// </summary>
        private string _CrLnExpdtrAplyDt;
        /// <summary>
        /// 原始汇率计价日期
        /// </summary>
        private string _FixExRtDt;
        /// <summary>
        /// 外汇交易账号
        /// </summary>
        private string _FxTnARID;
        /// <summary>
        /// 源外汇交易账号
        /// </summary>
        private string _SrcFxTnARID;
        /// <summary>
        /// 所属外汇交易账号
        /// </summary>
        private string _PrItmFxARID;
        /// <summary>
        /// 交易处理方式代码
        /// </summary>
        private string _FrCltFxTnHBBCPosMtdCd;
        /// <summary>
        /// 渠道类型
        /// </summary>
        private string _ChnlTpCd;
        /// <summary>
        /// 渠道大类代码
        /// </summary>
        private string _ChnlLrgClssCd;
        /// <summary>
        /// 客户号
        /// </summary>
        private string _CstID;
        /// <summary>
        /// 机构名称
        /// </summary>
        private string _IPNm;
        /// <summary>
        /// 外汇交易类别代码
        /// </summary>
        private string _FrCltFxTnPDTpCd;
        /// <summary>
        /// 外汇交易处理模式代码
        /// </summary>
        private string _FXPrcDetrModCd;
        /// <summary>
        /// 外汇市场业务类型代码
        /// </summary>
        private string _FnMktBsnTpCd;
        /// <summary>
        /// 交易类型
        /// </summary>
        private string _TxnPpsCd;
        /// <summary>
        /// 原产品币种
        /// </summary>
        private string _CmdtyCcyCd;
        /// <summary>
        /// 原交易币种
        /// </summary>
        private string _ValCcyCd;
        /// <summary>
        /// 外汇交易币种1实际清算币种金额
        /// </summary>
        private string _FrCltFxTnCcy1DstlAmt;
        /// <summary>
        /// 外汇交易币种2实际清算币种金额
        /// </summary>
        private string _FrCltFxTnCcy2DstlAmt;
        /// <summary>
        /// 外汇交易币种1实际清算币种折合本位币金额
        /// </summary>
        private string _FrCltFxTnCy1DstlHgAmt;
        /// <summary>
        /// 外汇交易币种2实际清算币种折合本位币金额
        /// </summary>
        private string _FrCltFxTnCy2DstlHgAmt;
        /// <summary>
        /// 原到期日
        /// </summary>
        private string _NrEndDlvDt;
        /// <summary>
        /// 实际交收日
        /// </summary>
        private string _DstlDlvDt;
        /// <summary>
        /// 原约定日
        /// </summary>
        private string _NrEndSDCODt;
        /// <summary>
        /// 实际约定日
        /// </summary>
        private string _DstlSDCODt;
        /// <summary>
        /// 外汇交易存续状态代码
        /// </summary>
        private string _FrCltFxTnExstnStCd;
        /// <summary>
        /// 交易号
        /// </summary>
        private string _TxnTrID;
        /// <summary>
        /// 复核号
        /// </summary>
        private string _RvwTrID;
        /// <summary>
        /// 授权号
        /// </summary>
        private string _AhnTrID;
        /// <summary>
        /// 分行授权号
        /// </summary>
        private string _BrAhnTrID;
        /// <summary>
        /// 总行授权号
        /// </summary>
        private string _HQAhnTrID;
        /// <summary>
        /// 英文交易简称
        /// </summary>
        private string _CcyPairEngShtNm;
        /// <summary>
        /// 外汇市场交易标准方向代码
        /// </summary>
        private string _FnMkTnDrcCd;
        /// <summary>
        /// 外汇交易币种1实际清算币种金额(原币)
        /// </summary>
        private string _FrCltFxTnCcy1Amt;
        /// <summary>
        /// 外汇交易币种2实际清算币种金额(原币)
        /// </summary>
        private string _FrCltFxTnCcy2Amt;
        /// <summary>
        /// 外汇交易币种1实际清算币种折合本位币金额(原币)
        /// </summary>
        private string _FrCltFxTnCcy1HgAmt;
        /// <summary>
        /// 外汇交易币种2实际清算币种折合本位币金额(原币)
        /// </summary>
        private string _FrCltFxTnCcy2HgAmt;
        /// <summary>
        /// 外汇交易付款方清算状态代码
        /// </summary>
        private string _FrCltFxTnPcsgStCd;
        /// <summary>
        /// 外汇远期交易秒值代码
        /// </summary>
        private string _FxFwdTxnModCd;
        /// <summary>
        /// 实际清算币户户号
        /// </summary>
        private string _DstlDrwAccNo;
        /// <summary>
        /// 交易流水标志
        /// </summary>
        private string _TxnJrnlId;
        /// <summary>
        /// 外汇交易账户台账类型标识
        /// </summary>
        private string _FrCltFnMktLdgrTpID;
        /// <summary>
        /// 起始清算日期
        /// </summary>
        private string _BegSetlDt;
        /// <summary>
        /// 截止清算日期
        /// </summary>
        private string _CtOfSetlDt;
        /// <summary>
        /// 地区类别代码
        /// </summary>
        private string _RgonCgyCd;
        /// <summary>
        /// 外汇交易账户资金性质
        /// </summary>
        private string _FrCltFxTnDlFndsCharCd;
        /// <summary>
        /// 渠道小类别代码
        /// </summary>
        private string _ChnlSmlCgyCd;
        /// <summary>
        /// 小微纳税客户标识
        /// </summary>
        private string _SmlMicrTxCstInd;
        /// <summary>
        /// 对方行号
        /// </summary>
        private string _TelteVanInsID;
        /// <summary>
        /// 外汇交易客户实际清算价格
        /// </summary>
        private string _FrCltFxTnCstDstlPrc;
        /// <summary>
        /// 外汇交易实际清算存款币种代码
        /// </summary>
        private string _FrCltFxTnDstlDepCcyCd;
        /// <summary>
        /// 外汇交易实际清算支取币种代码
        /// </summary>
        private string _FrCltFxTnDstlDrwCcyCd;
        /// <summary>
        /// 外汇交易实际清算存款金额
        /// </summary>
        private string _FrCltFxTnDstlDepAmt;
        /// <summary>
        /// 外汇交易实际清算支取金额
        /// </summary>
        private string _FrCltFxTnDstlDrwAmt;
        /// <summary>
        /// 多租户标示
        /// </summary>
        private string _MuLTITENANCYID;
        /// <summary>
        /// 境内外汇资金中心结售汇交易标志
        /// </summary>
        private string _OnslfExgSetlTxnInd;
        /// <summary>
        /// 打印标志
        /// </summary>
        private string _PrtInd;
        /// <summary>
        /// 会计机构渠道维度
        /// </summary>
        private List<HdlInsID1VO> _HdlInsID1;
        #endregion

        #region 请求对象属性

        /// <summary>
        /// 查询条件组
        ///</summary>	
        public System.Collections.Generic.List<QueryCondition> QueryConditionGroup
        {
            // The list is null until a caller assigns one, and the getter hands back that same
            // instance, so code that adds conditions through this property changes this request
            // directly.
            get { return _QueryConditionGroup; }
            // The setter keeps the caller's list reference without copying, so later edits to that
            // list by the caller also show up in this request.
            set { _QueryConditionGroup= value; }
        }
        /// <summary>
        /// 请求系统标识
        ///</summary>	
        public string RqsMsgIDNo
        {
            get { return _RqsMsgIDNo; }
            set { _RqsMsgIDNo= value; }
        }
        /// <summary>
        /// 本次查询记录数
        ///</summary>	
        public string RECINPAGE
        {
            // The page size is kept as text and never parsed here. A non-numeric, zero or negative
            // value passes through unchanged.
            get { return _RECINPAGE; }
            set { _RECINPAGE= value; }
        }
        /// <summary>
        /// 显示第几页
        ///</summary>	
        public string PAGEJUMP
        {
            // The page number is also free text with no range check. Paging only works if it is
            // set together with the page size above.
            get { return _PAGEJUMP; }
            set { _PAGEJUMP= value; }
        }
        /// <summary>
        /// 机构地区代码
        ///</summary>	
        public string OrgInstRgonCd
        {
            get { return _OrgInstRgonCd; }
            set { _OrgInstRgonCd= value; }
        }
        /// <summary>
        /// 经办机构
        ///</summary>	
        public string HdlInsID
        {
            get { return _HdlInsID; }
            set { _HdlInsID= value; }
        }
        /// <summary>
        /// 交易起始时间
        ///</summary>	
        public string TxnDtStrt
        {
            // The start and end of the transaction range are separate strings. Nothing here checks
            // their format or that the start comes before the end.
            get { return _TxnDtStrt; }
            set { _TxnDtStrt= value; }
        }
        /// <summary>
        /// 交易截止时间
        ///</summary>	
        public string TxnDtEnd
        {
            get { return _TxnDtEnd; }
            set { _TxnDtEnd= value; }
        }
        /// <summary>
        /// 授信延期日期
        ///</summary>	
        public string CrLnExpdtrAplyDt
        {
            // This extension date is stored as given. It is never compared with the original
            // maturity or the actual settlement dates below.
            get { return _CrLnExpdtrAplyDt; }
            set { _CrLnExpdtrAplyDt= value; }
        }
        /// <summary>
        /// 原始汇率计价日期
        ///</summary>	
        public string FixExRtDt
        {
            get { return _FixExRtDt; }
            set { _FixExRtDt= value; }
        }
        /// <summary>
        /// 外汇交易账号
        ///</summary>	
        public string FxTnARID
        {
            get { return _FxTnARID; }
            set { _FxTnARID= value; }
        }
        /// <summary>
        /// 源外汇交易账号
        ///</summary>	
        public string SrcFxTnARID
        {
            get { return _SrcFxTnARID; }
            set { _SrcFxTnARID= value; }
        }
        /// <summary>
        /// 所属外汇交易账号
        ///</summary>	
        public string PrItmFxARID
        {
            get { return _PrItmFxARID; }
            set { _PrItmFxARID= value; }
        }
        /// <summary>
        /// 交易处理方式代码
        ///</summary>	
        public string FrCltFxTnHBBCPosMtdCd
        {
            get { return _FrCltFxTnHBBCPosMtdCd; }
            set { _FrCltFxTnHBBCPosMtdCd= value; }
        }
        /// <summary>
        /// 渠道类型
        ///</summary>	
        public string ChnlTpCd
        {
            get { return _ChnlTpCd; }
            set { _ChnlTpCd= value; }
        }
        /// <summary>
        /// 渠道大类代码
        ///</summary>	
        public string ChnlLrgClssCd
        {
            get { return _ChnlLrgClssCd; }
            set { _ChnlLrgClssCd= value; }
        }
        /// <summary>
        /// 客户号
        ///</summary>	
        public string CstID
        {
            get { return _CstID; }
            set { _CstID= value; }
        }
        /// <summary>
        /// 机构名称
        ///</summary>	
        public string IPNm
        {
            get { return _IPNm; }
            set { _IPNm= value; }
        }
        /// <summary>
        /// 外汇交易类别代码
        ///</summary>	
        public string FrCltFxTnPDTpCd
        {
            get { return _FrCltFxTnPDTpCd; }
            set { _FrCltFxTnPDTpCd= value; }
        }
        /// <summary>
        /// 外汇交易处理模式代码
        ///</summary>	
        public string FXPrcDetrModCd
        {
            get { return _FXPrcDetrModCd; }
            set { _FXPrcDetrModCd= value; }
        }
        /// <summary>
        /// 外汇市场业务类型代码
        ///</summary>	
        public string FnMktBsnTpCd
        {
            get { return _FnMktBsnTpCd; }
            set { _FnMktBsnTpCd= value; }
        }
        /// <summary>
        /// 交易类型
        ///</summary>	
        public string TxnPpsCd
        {
            get { return _TxnPpsCd; }
            set { _TxnPpsCd= value; }
        }
        /// <summary>
        /// 原产品币种
        ///</summary>	
        public string CmdtyCcyCd
        {
            get { return _CmdtyCcyCd; }
            set { _CmdtyCcyCd= value; }
        }
        /// <summary>
        /// 原交易币种
        ///</summary>	
        public string ValCcyCd
        {
            get { return _ValCcyCd; }
            set { _ValCcyCd= value; }
        }
        /// <summary>
        /// 外汇交易币种1实际清算币种金额
        ///</summary>	
        public string FrCltFxTnCcy1DstlAmt
        {
            // Amounts are strings, so the exact text, including precision and separators, is kept
            // as supplied. Nothing here converts them to a number or checks them.
            get { return _FrCltFxTnCcy1DstlAmt; }
            set { _FrCltFxTnCcy1DstlAmt= value; }
        }
        /// <summary>
        /// 外汇交易币种2实际清算币种金额
        ///</summary>	
        public string FrCltFxTnCcy2DstlAmt
        {
            get { return _FrCltFxTnCcy2DstlAmt; }
            set { _FrCltFxTnCcy2DstlAmt= value; }
        }
        /// <summary>
        /// 外汇交易币种1实际清算币种折合本位币金额
        ///</summary>	
        public string FrCltFxTnCy1DstlHgAmt
        {
            // The home-currency equivalents are never derived from the amounts or from a price in
            // this class. They must be filled in separately, and nothing keeps the two consistent.
            get { return _FrCltFxTnCy1DstlHgAmt; }
            set { _FrCltFxTnCy1DstlHgAmt= value; }
        }
        /// <summary>
        /// 外汇交易币种2实际清算币种折合本位币金额
        ///</summary>	
        public string FrCltFxTnCy2DstlHgAmt
        {
            get { return _FrCltFxTnCy2DstlHgAmt; }
            set { _FrCltFxTnCy2DstlHgAmt= value; }
        }
        /// <summary>
        /// 原到期日
        ///</summary>	
        public string NrEndDlvDt
        {
            // The original and actual dates for delivery and agreement are independent fields.
            // Changing one never updates its partner.
            get { return _NrEndDlvDt; }
            set { _NrEndDlvDt= value; }
        }
        /// <summary>
        /// 实际交收日
        ///</summary>	
        public string DstlDlvDt
        {
            get { return _DstlDlvDt; }
            set { _DstlDlvDt= value; }
        }
        /// <summary>
        /// 原约定日
        ///</summary>	
        public string NrEndSDCODt
        {
            get { return _NrEndSDCODt; }
            set { _NrEndSDCODt= value; }
        }
        /// <summary>
        /// 实际约定日
        ///</summary>	
        public string DstlSDCODt
        {
            get { return _DstlSDCODt; }
            set { _DstlSDCODt= value; }
        }
        /// <summary>
        /// 外汇交易存续状态代码
        ///</summary>	
        public string FrCltFxTnExstnStCd
        {
            get { return _FrCltFxTnExstnStCd; }
            set { _FrCltFxTnExstnStCd= value; }
        }
        /// <summary>
        /// 交易号
        ///</summary>	
        public string TxnTrID
        {
            get { return _TxnTrID; }
            set { _TxnTrID= value; }
        }
        /// <summary>
        /// 复核号
        ///</summary>	
        public string RvwTrID
        {
            get { return _RvwTrID; }
            set { _RvwTrID= value; }
        }
        /// <summary>
        /// 授权号
        ///</summary>	
        public string AhnTrID
        {
            get { return _AhnTrID; }
            set { _AhnTrID= value; }
        }
        /// <summary>
        /// 分行授权号
        ///</summary>	
        public string BrAhnTrID
        {
            get { return _BrAhnTrID; }
            set { _BrAhnTrID= value; }
        }
        /// <summary>
        /// 总行授权号
        ///</summary>	
        public string HQAhnTrID
        {
            get { return _HQAhnTrID; }
            set { _HQAhnTrID= value; }
        }
        /// <summary>
        /// 英文交易简称
        ///</summary>	
        public string CcyPairEngShtNm
        {
            get { return _CcyPairEngShtNm; }
            set { _CcyPairEngShtNm= value; }
        }
        /// <summary>
        /// 外汇市场交易标准方向代码
        ///</summary>	
        public string FnMkTnDrcCd
        {
            get { return _FnMkTnDrcCd; }
            set { _FnMkTnDrcCd= value; }
        }
        /// <summary>
        /// 外汇交易币种1实际清算币种金额(原币)
        ///</summary>	
        public string FrCltFxTnCcy1Amt
        {
            // The plain amounts sit beside the settlement amounts above and are never filled from
            // them, so a caller must set each pair explicitly.
            get { return _FrCltFxTnCcy1Amt; }
            set { _FrCltFxTnCcy1Amt= value; }
        }
        /// <summary>
        /// 外汇交易币种2实际清算币种金额(原币)
        ///</summary>	
        public string FrCltFxTnCcy2Amt
        {
            get { return _FrCltFxTnCcy2Amt; }
            set { _FrCltFxTnCcy2Amt= value; }
        }
        /// <summary>
        /// 外汇交易币种1实际清算币种折合本位币金额(原币)
        ///</summary>	
        public string FrCltFxTnCcy1HgAmt
        {
            get { return _FrCltFxTnCcy1HgAmt; }
            set { _FrCltFxTnCcy1HgAmt= value; }
        }
        /// <summary>
        /// 外汇交易币种2实际清算币种折合本位币金额(原币)
        ///</summary>	
        public string FrCltFxTnCcy2HgAmt
        {
            get { return _FrCltFxTnCcy2HgAmt; }
            set { _FrCltFxTnCcy2HgAmt= value; }
        }
        /// <summary>
        /// 外汇交易付款方清算状态代码
        ///</summary>	
        public string FrCltFxTnPcsgStCd
        {
            get { return _FrCltFxTnPcsgStCd; }
            set { _FrCltFxTnPcsgStCd= value; }
        }
        /// <summary>
        /// 外汇远期交易秒值代码
        ///</summary>	
        public string FxFwdTxnModCd
        {
            get { return _FxFwdTxnModCd; }
            set { _FxFwdTxnModCd= value; }
        }
        /// <summary>
        /// 实际清算币户户号
        ///</summary>	
        public string DstlDrwAccNo
        {
            get { return _DstlDrwAccNo; }
            set { _DstlDrwAccNo= value; }
        }
        /// <summary>
        /// 交易流水标志
        ///</summary>	
        public string TxnJrnlId
        {
            get { return _TxnJrnlId; }
            set { _TxnJrnlId= value; }
        }
        /// <summary>
        /// 外汇交易账户台账类型标识
        ///</summary>	
        public string FrCltFnMktLdgrTpID
        {
            get { return _FrCltFnMktLdgrTpID; }
            set { _FrCltFnMktLdgrTpID= value; }
        }
        /// <summary>
        /// 起始清算日期
        ///</summary>	
        public string BegSetlDt
        {
            // The settlement date bounds, like the transaction date bounds, are unchecked text
            // with no ordering rule.
            get { return _BegSetlDt; }
            set { _BegSetlDt= value; }
        }
        /// <summary>
        /// 截止清算日期
        ///</summary>	
        public string CtOfSetlDt
        {
            get { return _CtOfSetlDt; }
            set { _CtOfSetlDt= value; }
        }
        /// <summary>
        /// 地区类别代码
        ///</summary>	
        public string RgonCgyCd
        {
            get { return _RgonCgyCd; }
            set { _RgonCgyCd= value; }
        }
        /// <summary>
        /// 外汇交易账户资金性质
        ///</summary>	
        public string FrCltFxTnDlFndsCharCd
        {
            get { return _FrCltFxTnDlFndsCharCd; }
            set { _FrCltFxTnDlFndsCharCd= value; }
        }
        /// <summary>
        /// 渠道小类别代码
        ///</summary>	
        public string ChnlSmlCgyCd
        {
            get { return _ChnlSmlCgyCd; }
            set { _ChnlSmlCgyCd= value; }
        }
        /// <summary>
        /// 小微纳税客户标识
        ///</summary>	
        public string SmlMicrTxCstInd
        {
            get { return _SmlMicrTxCstInd; }
            set { _SmlMicrTxCstInd= value; }
        }
        /// <summary>
        /// 对方行号
        ///</summary>	
        public string TelteVanInsID
        {
            get { return _TelteVanInsID; }
            set { _TelteVanInsID= value; }
        }
        /// <summary>
        /// 外汇交易客户实际清算价格
        ///</summary>	
        public string FrCltFxTnCstDstlPrc
        {
            // The price is text and is never used to compute the deposit or withdrawal amounts.
            // Those amounts and their currencies are set on their own.
            get { return _FrCltFxTnCstDstlPrc; }
            set { _FrCltFxTnCstDstlPrc= value; }
        }
        /// <summary>
        /// 外汇交易实际清算存款币种代码
        ///</summary>	
        public string FrCltFxTnDstlDepCcyCd
        {
            get { return _FrCltFxTnDstlDepCcyCd; }
            set { _FrCltFxTnDstlDepCcyCd= value; }
        }
        /// <summary>
        /// 外汇交易实际清算支取币种代码
        ///</summary>	
        public string FrCltFxTnDstlDrwCcyCd
        {
            get { return _FrCltFxTnDstlDrwCcyCd; }
            set { _FrCltFxTnDstlDrwCcyCd= value; }
        }
        /// <summary>
        /// 外汇交易实际清算存款金额
        ///</summary>	
        public string FrCltFxTnDstlDepAmt
        {
            get { return _FrCltFxTnDstlDepAmt; }
            set { _FrCltFxTnDstlDepAmt= value; }
        }
        /// <summary>
        /// 外汇交易实际清算支取金额
        ///</summary>	
        public string FrCltFxTnDstlDrwAmt
        {
            get { return _FrCltFxTnDstlDrwAmt; }
            set { _FrCltFxTnDstlDrwAmt= value; }
        }
        /// <summary>
        /// 多租户标示
        ///</summary>	
        public string MuLTITENANCYID
        {
            get { return _MuLTITENANCYID; }
            set { _MuLTITENANCYID= value; }
        }
        /// <summary>
        /// 境内外汇资金中心结售汇交易标志
        ///</summary>	
        public string OnslfExgSetlTxnInd
        {
            get { return _OnslfExgSetlTxnInd; }
            set { _OnslfExgSetlTxnInd= value; }
        }
        /// <summary>
        /// 打印标志
        ///</summary>	
        public string PrtInd
        {
            get { return _PrtInd; }
            set { _PrtInd= value; }
        }
        /// <summary>
        /// 会计机构渠道维度
        ///</summary>	
        public List<HdlInsID1VO> HdlInsID1
        {
            // The accounting-unit list starts as null and is returned by reference. The getter
            // never creates an empty list, so callers must handle null before iterating.
            get { return _HdlInsID1; }
            // The assigned list is stored as the same instance, not a copy.
            set { _HdlInsID1= value; }
        }
        #endregion

    }
}
