using Allemex.Communication.VO.P8.A0541ET12;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    /// <summary>
    /// Self-service for the current trader: profile, SMS validation codes and password change.
    /// </summary>
    public interface IPersonalCenterBllService
    {
        /// <summary>
        /// 获取当前交易员信息
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        ResponseA0541ET12 RetriveDetail(string traderId);

        /// <summary>
        /// 获取动态验证码
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobilePhone">手机号码</param>
        /// <returns></returns>
        string FetchValidationCode(string userId, string mobilePhone, string msgDescTemplate);

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobilePhone">手机号码</param>
        /// <param name="extStmCtfnEcrpInf">ECRP签名</param>
        /// <returns></returns>
        string FetchValidationCode(string userId, string mobilePhone, string toknMnpltCd,
            string extStmCtfnEcrpInf, string smsVldCdLen, string msgEmailTp, string msgDescTemplate);

        /// <summary>
        /// 验证动态验证码
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobilePhone">手机号码</param>
        /// <param name="validationCode">验证码</param>
        /// <returns></returns>
        string CheckValidationCode(string userId, string mobilePhone, string validationCode);

        /// <summary>
        /// 验证动态验证码
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="mobilePhone">手机号码</param>
        /// <param name="validationCode">验证码</param>
        /// <returns></returns>
        string CheckValidationCode(string userId, string mobilePhone, string validationCode, string extStmCtfnEcrpInf);

        /// <summary>
        /// 修改登录密码
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="oldPassword">原始密码</param>
        /// <param name="newPassword">新密码</param>
        void ModifyPassword(string userId, string oldPassword, string newPassword);
    }
}
