using System.Collections.Generic;
using Allemex.Common.UIFrame.Flow;


namespace Velritor.Plugin.Smbsncd.Model.TopicModel
{
    //MQ订单数据
    public class EdaOrder
    {
        /// <summary>
        /// 认购订单数据（修改 OrdrMdf）
        /// </summary>
        public List<OrdrMdf> SmBsnCtfODepSbsrbOrdrPoList { get; set; }
        /// <summary>
        /// 产品存单数据（修改 QnMdf）
        /// </summary>
        public List<QnMdf> smBsnCtfOfDepOfrAncPoList { get; set; }
    }

    /// <summary>
    /// 认购订单数据（修改）MQ
    /// </summary>
    public class OrdrMdf
    {
        /// <summary>
        /// 小金博存单认购订单记录标识
        /// </summary>
        public string SmBsnCtfOfDOrdrRcrdID { get; set; }

        /// <summary>
        /// 客户认购状态代码
        /// </summary>
        public string CstBidOrdrStCd { get; set; }

        /// <summary>
        /// 小金博存单期安排标识
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }

        /// <summary>
        /// 小金博存单认购确认编号
        /// </summary>
        public string SmBsnCtfODSbsrbCfmNum { get; set; }

        /// <summary>
        /// 小金博存单认购编号
        /// </summary>
        public string SmBsnCtfOfDepSbsrbNum { get; set; }

        /// <summary>
        /// 记录更新日期时间
        /// </summary>
        public string RcrdUdtDtTm { get; set; }

        //记录更新日期时间
        public System.DateTime RcrdUdtDtTmTime
        {
            // Returns DateTime.MinValue when RcrdUdtDtTm is null or not exactly yyyyMMddHHmmss,
            // e.g. "20240102030405" parses but "2024-01-02" does not.
            get
            {
                System.DateTime dateDateTime = System.DateTime.MinValue;
                System.DateTime.TryParseExact(this.RcrdUdtDtTm, "yyyyMMddHHmmss",
                                           new System.Globalization.CultureInfo("zh-CN", true),
                                           System.Globalization.DateTimeStyles.None,
                                           out dateDateTime);

                return dateDateTime;

            }

        }
    }

    /// <summary>
    /// 产品存单数据 (修改)MQ
    /// </summary>
    public class QnMdf
    {
        /// <summary>
        /// 小金博存单期安排标识
        /// </summary>
        public string SmBsnCtfOfDepQnAncID { get; set; }

        /// <summary>
        /// 委托截止时间
        /// </summary>
        public string EntrstCtOfTm { get; set; }

        /// <summary>
        /// 渠道认购订单量
        /// </summary>
        public string AplyTxnNum { get; set; }

        /// <summary>
        /// 产品已成功认购量
        /// </summary>
        public string AlrdySbsrbNum { get; set; }

        /// <summary>
        /// 投资平台存单期安排状态代码
        /// </summary>
        public string InvtPltfrmPDAncStCd { get; set; }

        /// <summary>
        /// 票面年收益率，非保本浮动收益产品
        /// </summary>
        public string BondOvrlYld { get; set; }

        /// <summary>
        /// 票面金额
        /// </summary>
        public string BondIssuPrc { get; set; }

        /// <summary>
        /// 基准利率类型编码
        /// </summary>
        public string BsIRtTpCd { get; set; }

        /// <summary>
        /// 票面基准利率，保本浮动收益产品
        /// </summary>
        public string IntArInMrg { get; set; }

        /// <summary>
        /// 单个小企业计划发行最高数量
        /// </summary>
        public string CstPlnIssuMaxNum { get; set; }

        /// <summary>
        /// 单个网点计划发行最高数量
        /// </summary>
        public string BrPlnIssuMaxNum { get; set; }

        /// <summary>
        /// 债券付息类型代码
        /// </summary>
        public string BondCpnTpCd { get; set; }

        /// <summary>
        /// 债券期限类型编码
        /// </summary>
        public string BondDdlnTpCd { get; set; }

        /// <summary>
        /// 计提基数
        /// </summary>
        public string CrspdAmt2 { get; set; }

        /// <summary>
        /// 发行日期
        /// </summary>
        public string IssuDt { get; set; }

        /// <summary>
        /// 起息日期
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// 预计兑付日期
        /// </summary>
        public string FrcstPyDt { get; set; }

        /// <summary>
        /// 记录更新日期时间
        /// </summary>
        public string RcrdUdtDtTm { get; set; }
        //记录更新日期时间
        public System.DateTime RcrdUdtDtTmTime
        {
            // Same parse as OrdrMdf: DateTime.MinValue when the text is missing or not in
            // yyyyMMddHHmmss form.
            get
            {
                System.DateTime dateDateTime = System.DateTime.MinValue;
                System.DateTime.TryParseExact(this.RcrdUdtDtTm, "yyyyMMddHHmmss",
                                           new System.Globalization.CultureInfo("zh-CN", true),
                                           System.Globalization.DateTimeStyles.None,
                                           out dateDateTime);

                return dateDateTime;

            }

        }

    }
}
