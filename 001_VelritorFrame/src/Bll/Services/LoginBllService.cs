/*
 * Builds one request object per login-related action and sends it through CommonService.Request
 * with the matching EUrlId, keeping no state between calls. Calls that carry a password put the
 * output of CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str into the request in place
 * of the argument. The P1 calls pass user ids and codes through TrimEmpty, while the A0541 calls
 * pass userId as given. Two methods turn a null response into a fallback: an empty string for the
 * find-password code and null for the related company group. The rest return the response
 * unchanged or discard it.
 */
using Velritor.Frame.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Helper;
using Allemex.Communication.VO.P1.P1030C001;
using Allemex.Communication.VO.P1.P1030C002;
using Allemex.Communication.VO.P1.P1030C003;
using Allemex.Communication.VO.P1.P1030C006;
using Allemex.Communication.VO.P1.P1030C007;
using Allemex.Communication.VO.P1.P1030C012;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Communication.VO.P8.A0541ET20;
using Allemex.Communication.VO.P8.A0541ET26;
using System.Collections.Generic;
using Allemex.Core.Extension;

namespace Velritor.Frame.Bll.Services
{
    public class LoginBllService : ILoginBllService
    {
        public ResponseP1030C001 FetchLoginValidateCode(string userId, string password)
        {
            // Only the encrypted form goes into Pswd; the plain password argument is never placed
            // in the request.
            string encryPassword = null;
            encryPassword = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(password);

            RequestP1030C001 request = new RequestP1030C001()
            {
                EmpeIdLandNm = userId.TrimEmpty(),
                Pswd = encryPassword,
            };
            return CommonService.Request<ResponseP1030C001>(request, EUrlId.P1030C001);
        }

        /// <summary>
        /// Sends the code from the validate step together with the trimmed user id; no password is
        /// sent here, and the response is discarded.
        /// </summary>
        public void Login(string userId, string password, string validateCode)
        {
            RequestP1030C002 request = new RequestP1030C002()
            {
                EmpeIdLandNm = userId.TrimEmpty(),
                SmsVldCd = validateCode.TrimEmpty()
            };
            CommonService.Request<ResponseP1030C002>(request, EUrlId.P1030C002);
        }

        public void UpdatePassword(string userId, string oldPassword, string newPassword)
        {
            string encryOldPassword = null;
            string encryNewPassword = null;
            // Both passwords are encrypted separately through the same handler instance, so old
            // and new are sent in the same form.
            encryOldPassword = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(oldPassword);
            encryNewPassword = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(newPassword);
            RequestP1030C003 request = new RequestP1030C003()
            {
                EmpeIdLandNm = userId.TrimEmpty(),
                OriPswd = encryOldPassword,
                NewPswd = encryNewPassword
            };
            CommonService.Request<ResponseP1030C003>(request, EUrlId.P1030C003);
        }

        public System.String FetchFindPwsdValidateCode(string userId, string idNumber, string mobilePhone)
        {
            ResponseP1030C006 response = CommonService.Request<ResponseP1030C006>(new RequestP1030C006()
            {
                EmpeIdLandNm = userId.TrimEmpty(),
                CrdtNo = idNumber.TrimEmpty(),
                MoveTelNo = mobilePhone.TrimEmpty()
            }, EUrlId.P1030C006);
            // A null response yields string.Empty, so callers always get a non-null string and
            // cannot tell a missing response from an empty code.
            if (null != response)
            {
                return response.SmsVldCd;
            }
            return string.Empty;
        }

        public void FindPassword(string userId, string validateCode)
        {
            RequestP1030C007 request = new RequestP1030C007()
            {
                EmpeIdLandNm = userId.TrimEmpty(),
                SmsVldCd = validateCode.TrimEmpty()
            };
            CommonService.Request<ResponseP1030C007>(request, EUrlId.P1030C007);
        }

        public void Logout(string userId)
        {
            // Unlike the P1 requests, userId is not passed through TrimEmpty here.
            RequestA0541ET20 request = new RequestA0541ET20()
            {
                EmpeIdLandNm = userId
            };
            CommonService.Request<ResponseA0541ET20>(request, EUrlId.A0541ET20);
        }

        public List<RelationCorp> GetRelaCoGrp(string userId)
        {
            RequestA0541ET19 request = new RequestA0541ET19()
            {
                EmpeIdLandNm = userId,
            };
            ResponseA0541ET19 response = CommonService.Request<ResponseA0541ET19>(request, EUrlId.A0541ET19);
            // Returns null, not an empty list, when no response comes back, so callers must check
            // for null before iterating.
            if (response != null)
            {
                return response.RelaCoGrp;
            }
            return null;
        }

        public ResponseA0541ET26 GetUserInfos(string userId, string cstId)
        {
            RequestA0541ET26 request = new RequestA0541ET26()
            {
                EmpeIdLandNm = userId,
                CstId = cstId
            };
            return CommonService.Request<ResponseA0541ET26>(request, EUrlId.A0541ET26);
        }

        public ResponseP1030C012 GetModule()
        {
            RequestP1030C012 request = new RequestP1030C012();
            return CommonService.Request<ResponseP1030C012>(request, EUrlId.P1030C012);
        }
    }
}
