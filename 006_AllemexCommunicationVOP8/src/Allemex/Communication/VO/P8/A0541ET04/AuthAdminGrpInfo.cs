namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// 授权管理员信息数组
    /// </summary>
    public class AuthAdminGrpInfo
    {
        /// <summary>
        /// 管理员登录名
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// 管理员姓名
        /// </summary>
        public string EntpOprNm { get; set; }

        /// <summary>
        /// 证件类型代码
        /// </summary>
        public string CrdtTpCd { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string CrdtNo { get; set; }

        /// <summary>
        /// 办公电话
        /// </summary>
        public string WrkTelNo { get; set; }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string MoveTelNo { get; set; }

        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string EmailAdr { get; set; }
    }
}
