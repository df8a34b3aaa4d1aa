/*
 * Makes the personal-center calls to the back end: reading a trader's details, changing a
 * password, and sending and checking an SMS validation code. Each call builds a request and sends
 * it through CommonService.Request. The validation-code methods come in pairs. In each pair the
 * short overload fills in fixed values and forwards to the full one. Both return the reply's
 * VldCdclrtxtInfCntnt, or null when there is no reply.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Helper;
using Allemex.Communication.VO.P1.P1030C003;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Communication.VO.P8.A0541ET69;
using Allemex.Communication.VO.P8.ECUAC0014;

namespace Velritor.Plugin.Manage.Bll.Services {
    public class PersonalCenterBllService : IPersonalCenterBllService {
        #region public
        /// <summary>
        /// Returns the whole ET12 reply for the given trader id.
        /// </summary>
        public ResponseA0541ET12 RetriveDetail(string traderId) {
            var request = new Allemex.Communication.VO.P8.A0541ET12.RequestA0541ET12() {
                TrdrId = traderId
            };
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET12.ResponseA0541ET12>(
                request, "A0541ET12");

            return response;
        }

        //修改密码
        public void ModifyPassword(string userId, string oldPassword, string newPassword) {
            string encryptOldPassword = null;
            string encryptNewPassword = null;

            // The old and new passwords go through the same CryptInfoHandler.Instance
            // SM4EncryptCbcPKCS5PaddingBase64Str call. Only the converted strings are placed in
            // the request, never the passwords as passed in.
            encryptOldPassword = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(oldPassword);
            encryptNewPassword = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(newPassword);

            var request = new RequestP1030C003() {
                    EmpeIdLandNm = userId,
                    OriPswd = encryptOldPassword,
                    NewPswd = encryptNewPassword
                };

            // The reply is not inspected, and the method returns nothing.
            var response = CommonService.Request<Allemex.Communication.VO.P1.P1030C003.ResponseP1030C003>(
                request, "P1030C003");
        }

        /// <returns>短信验证码；为空表示获取验证码失败</returns>
        public string FetchValidationCode(string userId, string mobilePhone, string msgDescTemplate) {
            // Forwards with fixed strings for toknMnpltCd, extStmCtfnEcrpInf, smsVldCdLen and
            // msgEmailTp. The user, phone and msgDescTemplate pass through unchanged.
            return this.FetchValidationCode(userId, mobilePhone, "0", "FMETS", "6", "01", msgDescTemplate);
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <returns>短信验证码；为空表示获取验证码失败</returns>
        public string FetchValidationCode(string userId, string mobilePhone, string toknMnpltCd, string extStmCtfnEcrpInf, string smsVldCdLen, string msgEmailTp, string msgDescTemplate) {
            RequestA0541ET69 request = new RequestA0541ET69();
            request.EmpeIdLandNm = userId;
            request.ExtStmCtfnEcrpInf = extStmCtfnEcrpInf;
            request.SmsVldCdLen = smsVldCdLen;
            request.MsgEmailTp = msgEmailTp;
            request.MoveTelno = mobilePhone;
            request.ToknMnpltCd = toknMnpltCd;
            request.MsgCntdsc = msgDescTemplate;
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET69.ResponseA0541ET69>(request, "A0541ET69");
            // A null reply gives null, which the doc comment above treats as a failure to obtain a
            // code.
            return response?.VldCdclrtxtInfCntnt;
        }

        /// <summary>
        ///  验证验证码
        /// </summary>
        /// <returns>校验是否通过；为空时校验失败</returns>
        public string CheckValidationCode(string userId, string mobilePhone, string validationCode) {
            // Uses the same fixed extStmCtfnEcrpInf string as the short FetchValidationCode. Codes
            // sent and checked through the two short forms therefore carry matching values.
            return this.CheckValidationCode(userId, mobilePhone, validationCode, "FMETS");
        }

        /// <returns>校验是否通过；为空时校验失败</returns>
        public string CheckValidationCode(string userId, string mobilePhone, string validationCode, string extStmCtfnEcrpInf) {
            RequestECUAC0014 request = new RequestECUAC0014();
            // The customer id is the fixed prefix, an underscore and the user id; for user "u01"
            // it becomes "FMETS_u01". The mobile phone number is sent as ToknCtfnId.
            request.CstId = string.Format("FMETS_{0}", userId);
            request.ToknCtfnId = mobilePhone;
            request.SmsVldCd = validationCode;
            request.ExtStmCtfnEcrpInf = extStmCtfnEcrpInf;
            var response = CommonService.Request<Allemex.Communication.VO.P8.ECUAC0014.ResponseECUAC0014>(request, "ECUAC0014");
            return response?.VldCdclrtxtInfCntnt;
        }
        #endregion

    }
}
