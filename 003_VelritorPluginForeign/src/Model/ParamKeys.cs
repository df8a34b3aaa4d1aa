namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Parameter entity IDs passed to GetParamNmBySrcEntIdAndVal to turn codes into display names.
    /// </summary>
    public class ParamKeys
    {

        public const string KeyPdOrdTpCd            = "122853";//产品类型(业务品种) XTPZ.T_PRM_ENT.ENT_ID
        public const string KeyDstlTxnDdlnCd        = "126340";//交易截止时间
        public const string KeyDstlTxnDdlnCdForward = "126341";//交易截止时间
        /// <summary>
        /// KeySAFEExStUseCd and KeyPurpose share 123243, so both read the same parameter list.
        /// </summary>
        public const string KeySAFEExStUseCd        = "123243";//时间用途XTPZ.T_PRM_ENT.ENT_ID
        public const string KeyAprvStCd             = "129552";//申请状态
        public const string KeyFrCltFxTnPDTpCd      = "129562";//交易申请状态XTPZ.T_PRM_ENT.ENT_ID
        public const string KeyFnMktBsnTpCd         = "114551";//业务类型
        public const string KeyFXPrcDetrModCd       = "122681";//定价方式参数

        /// <summary>
        /// KeyItemCategory matches the literal ID that LargeQuotaEntity hard-codes. Changing its
        /// value here does not change LargeQuotaEntity.
        /// </summary>
        public const string KeyFnMkTnDrcCd          = "112938";//外汇交易方向
        public const string KeyItemCategory         = "132437";//品种
        public const string KeyFrCltFxTnDlFndsCharCd = "142248";//资金性质
        public const string KeyPurpose              = "123243";//用途
        public const string KeyStatisticalCode      = "128953";//统计码
        public const string KeyBalshrtPcsgTpCd      = "149696";//收付款性质
        public const string KeyFrCltFxTnPcsgStCd    = "126307";//额度状态
        public const string KeyChnlLrgClssCd        = "121033";//交易渠道
        public const string KeyTxnPpsCd             = "106647";//交易目的码
        /// <summary>
        /// ChnlTpCd lacks the Key prefix but is used the same way. KeyChnlTpCd below is a separate,
        /// non-numeric ID.
        /// </summary>
        public const string ChnlTpCd                = "103732";//渠道
        public const string KeyFrCltFxTnArAdtStCd   = "709601";//额度调整状态
        public const string KeyChnlTpCd             = "EX3732";//高柜渠道
        public const string KeyFxFwdTxnModCd        = "132405";//模式代码
        public const string KeyNrEndTxnDdlnCd       = "126339";//交割（起息）日   国籍
        public const string KeyFxTnPpsCd            = "121455";//交易目的  职业
        #region 结售汇银行
        public const string KeyMnpltIdr = "318534";

        #endregion
    }
}
