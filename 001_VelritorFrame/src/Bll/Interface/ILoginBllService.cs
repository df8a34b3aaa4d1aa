using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541ET26;
using Allemex.Communication.VO.P1.P1030C001;
using Allemex.Communication.VO.P1.P1030C012;
using Allemex.Communication.VO.P8.A0541ET19;

namespace Velritor.Frame.Bll.Interface
{
    /// <summary>
    /// Sign-in contract. A validate code is fetched with the same user ID and password before Login
    /// is called with that code.
    /// </summary>
    public interface ILoginBllService
    {
        /// <summary>
        /// 请求验证码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        ResponseP1030C001 FetchLoginValidateCode(string userId, string password);

        /// <summary>
        /// Takes the validate code obtained from FetchLoginValidateCode for this user; there is no
        /// return value, so failures are reported by the implementation rather than by a result.
        /// </summary>
        void Login(string userId, string password, string validateCode);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        void UpdatePassword(string userId, string oldPassword, string newPassword);

        /// <summary>
        /// 获取找回密码的验证码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="idNumber"></param>
        /// <param name="mobilePhone"></param>
        string FetchFindPwsdValidateCode(string userId, string idNumber, string mobilePhone);

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="validateCode"></param>
        void FindPassword(string userId, string validateCode);


        /// <summary>
        /// 请求登出
        /// </summary>
        /// <param name="userId"></param>
        void Logout(string userId);


        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        ResponseA0541ET26 GetUserInfos(string userId, string cstId);

        /// <summary>
        /// 获取模块服务地址
        /// </summary>
        /// <returns></returns>
        ResponseP1030C012 GetModule();

        /// <summary>
        /// 客户关系组
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<RelationCorp> GetRelaCoGrp(string userId);
    }
}
