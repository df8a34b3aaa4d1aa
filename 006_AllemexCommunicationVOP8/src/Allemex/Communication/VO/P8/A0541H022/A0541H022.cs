using Allemex.Communication;
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H022
{

    /// <summary>
    /// 承销投标填发申请
    /// </summary>
    public class RequestA0541H022 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 债券投标发行信息标识
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 交易单元代码
        /// </summary>
        public string TxnNumUnCd { get; set; }
        /// <summary>
        /// 移动电话号码
        /// </summary>
        public string MoveTelNo { get; set; }
        /// <summary>
        /// 客户联系人身份标识_登录帐户名
        /// </summary>
        public string EmpeCtcPsnIdLandNm { get; set; }
        /// <summary>
        /// 客户联系人名称
        /// </summary>
        public string EmpeCtcPsnNm { get; set; }
        /// <summary>
        /// 客户联系电话
        /// </summary>
        public string CstCtcTel { get; set; }
        /// <summary>
        /// 记录状态码
        /// </summary>
        public string RcrdMgTpCd { get; set; }
        /// <summary>
        /// 客户投标单状态码
        /// </summary>
        public string CstBidOrdrStCd { get; set; }
        /// <summary>
        /// 追加订单状态码
        /// </summary>
        public string AdlFldOrdrStCd { get; set; }
        /// <summary>
        /// 录入方式码
        /// </summary>
        public string CstBidOrdrSrcCd { get; set; }
        /// <summary>
        /// 金融市场交易品种码
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 分销方式码
        /// </summary>
        public string DstrMtdCd { get; set; }
        /// <summary>
        /// 附属机构备注
        /// </summary>
        public string PstcrptRmrk { get; set; }
        /// <summary>
        /// 总量跟踪编号
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
        /// <summary>
        /// 是否挂起标识
        /// </summary>
        public string IssuHpnInd { get; set; }
        /// <summary>
        /// 补录是否挂起标识
        /// </summary>
        public string AdlFldHpnInd { get; set; }
        /// <summary>
        /// 承销商ID
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 承销商名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }

        /// <summary>
        /// 收益集中填发
        /// </summary>
        public List<FX> FXGROUP
        {
            // No initializer, so this list is null until a caller assigns it; code that reads it
            // must check for null before iterating.
            get;
            // Kept as a public settable auto-property so a JSON serializer can fill or emit it
            // under the name FXGROUP, which this class does not rename.
            set;
        }

        /// <summary>
        /// 价格填发集中填发
        /// </summary>
        public List<BW> BWGROUP
        {
            // Like FXGROUP, this stays null unless assigned, and an empty list and a null one are
            // distinct values to anything reading the message.
            get;
            // The upper-case name is the member name a serializer uses, so renaming it changes the
            // message shape.
            set;
        }

        /// <summary>
        /// 交易商名称
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        /// 一级交易商标识
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 客户委托投标订单记录ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        /// <summary>
        /// 客户内码
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 录入人标识_登录帐户名
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 录入姓名
        /// </summary>
        public string EMPENM { get; set; }
        /// <summary>
        /// 交易员标识
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 夜市是否承销
        /// </summary>
        public List<YXVo> YXGRP { get; set; }
    }

    /// <summary>
    /// 响应信息
    /// </summary>
    public class ResponseA0541H022 : ResponseMsgBodyEntity
    {
       
    }

    /// <summary>
    /// 夜市是否承销
    /// </summary>
    public class YXVo
    {
        /// <summary>
        /// 机构地区代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// 组件名值代码
        /// </summary>
        public string CmpnNValCd { get; set; }
    }
}
