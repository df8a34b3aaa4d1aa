using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A00411169
{
    ///<summary>
    ///VO-请求信息-交易码
    ///</summary>
    public  class RequestA00411169:RequestMsgBodyEntity
    {
        /// <summary>
        /// VO-请求信息-客户签约开户渠道类型码
        /// </summary>
        public string CpCtEnqrTpCd { get; set; }
        /// <summary>
        /// VO-请求信息-个人姓名
        /// </summary>
        public string IPNm { get; set; }
        /// <summary>
        /// VO-请求信息-客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// VO-请求信息-个人证件号码
        /// </summary>
        public string IdInfNo { get; set; }
        /// <summary>
        /// VO-请求信息-个人证件
        /// </summary>
        public CTFINFO CTFINFO { get; set; }
        /// <summary>
        /// VO-请求信息-个人外部号
        /// </summary>
        public string IPExtID { get; set; }
        /// <summary>
        /// VO-请求信息-员工号
        /// </summary>
        public string TELTEVANEmpID { get; set; }
        /// <summary>
        /// VO-请求信息-归属机构
        /// </summary>
        public string ARID { get; set; }
        /// <summary>
        /// VO-请求信息-个人违规记录信息
        /// </summary>
        public CHRCSTEMPID CHRCSTEMPID { get; set; }
        /// <summary>
        /// VO-请求信息-运营商出纳员内部账号
        /// </summary>
        public string CrnSttnStmTELTEVANAccNo { get; set; }
        /// <summary>
        /// VO-请求信息-运营商出纳员汇缴归属机构
        /// </summary>
        public string CrnSttnStmARID { get; set; }
    }

   ///<summary>
   ///VO-响应信息-交易码
   ///</summary>
    public  class ResponseA00411169:ResponseMsgBodyEntity
    {
        /// <summary>
        /// VO-响应信息-有效信息数量
        /// </summary>
        public string VldRcrdCnt { get; set; }
        /// <summary>
        /// VO-响应信息-个人信息
        /// </summary>
        public List<CUSTINF> CUSTINF { get; set; }
    }

    /// <summary>
    /// VO-服务器响应信息-签约情况
    /// </summary>
    public class MAIBAK
    {
        /// <summary>
        /// VO-服务器响应信息-签约情况-主机银行类型代码
        /// </summary>
        public string CstHostBnkTpCd { get; set; }

        /// <summary>
        /// VO-服务器响应信息-签约情况-归属机构
        /// </summary>
        public string TELTEVANInsID { get; set; }

    }

    /// <summary>
    /// VO-服务器响应信息-国籍(地区)
    /// </summary>
    public class RGSCTY
    {
        /// <summary>
        /// VO-服务器响应信息-国籍(地区)-国籍代码
        /// </summary>
        public string CtyRgonCd { get; set; }

    }

    /// <summary>
    /// VO-服务器响应信息-个人归属
    /// </summary>
    public class ORGID
    {
        /// <summary>
        /// VO-服务器响应信息-归属机构-机构号
        /// </summary>
        public string IdInfNo { get; set; }
    }

    /// <summary>
    /// VO-服务器响应信息-个人代码对应的国家或地区
    /// </summary>
    public class MGAEXT
    {
        /// <summary>
        /// VO-服务器响应信息-个人代码对应的国家或地区-存在标志
        /// </summary>
        public string WthrExstInd { get; set; }

    }

    /// <summary>
    /// VO-服务器响应信息-联系方式
    /// </summary>
    public class TELCON
    {
        /// <summary>
        /// VO-服务器响应信息-联系方式-联系方式修改类型代码
        /// </summary>
        public string TelCtcModTpCd { get; set; }

        /// <summary>
        /// VO-服务器响应信息-联系方式-联系方式修改国际电话号码
        /// </summary>
        public string TelCtcModItnlDstcNo { get; set; }

        /// <summary>
        /// VO-服务器响应信息-联系方式-联系方式修改国内电话号码
        /// </summary>
        public string TelCtcModDmstDstcNo { get; set; }

        /// <summary>
        /// VO-服务器响应信息-联系方式-联系方式修改户号
        /// </summary>
        public string TelCtcModHstNo { get; set; }

        /// <summary>
        /// VO-服务器响应信息-联系方式-联系方式修改电话分机号
        /// </summary>
        public string TelCtcModExnNo { get; set; }

    }

    /// <summary>
    /// VO-服务器响应信息-客户信息
    /// </summary>
    public class CUSTINF
    {
        /// <summary>
        /// VO-服务器响应信息-客户信息-客户号
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// VO-服务器响应信息-客户信息-法人证件
        /// </summary>
        public List<LGLNM> LGLNMLIST { get; set; }

        /// <summary>
        /// VO-服务器响应信息-客户信息-法定名称
        /// </summary>
        public List<LEGNM> LEGNMLIST { get; set; }

        /// <summary>
        /// VO-服务器响应信息-客户信息-登录证件
        /// </summary>
        public List<LOGID> LOGIDLIST { get; set; }
    }

    /// <summary>
    /// VO-服务器响应信息-法人证件
    /// </summary>
    public class LGLNM
    {
        /// <summary>
        /// VO-服务器响应信息-法人证件-证件名称
        /// </summary>
        public string IdInfNm { get; set; }

        /// <summary>
        /// VO-服务器响应信息-法人证件-证件类型代码
        /// </summary>
        public string IdInfTpCd { get; set; }

        /// <summary>
        /// VO-服务器响应信息-法人证件-证件号码
        /// </summary>
        public string IdInfNo { get; set; }
    }

    /// <summary>
    /// VO-服务器响应信息-法定名称
    /// </summary>
    public class LEGNM
    {
        /// <summary>
        /// VO-服务器响应信息-法定名称-名称
        /// </summary>
        public string IdInfNm { get; set; }
    }

    /// <summary>
    /// VO-服务器响应信息-登录证件
    /// </summary>
    public class LOGID
    {
        /// <summary>
        /// VO-服务器响应信息-登录证件-证件类型代码
        /// </summary>
        public string IdInfTpCd { get; set; }

        /// <summary>
        /// VO-服务器响应信息-登录证件-证件号码
        /// </summary>
        public string IdInfNo { get; set; }
    }
}
