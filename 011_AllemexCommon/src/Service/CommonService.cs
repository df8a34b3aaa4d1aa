/*
 * Sends requests, uploads and downloads to the service host through HttpServiceWrapper, filling
 * the shared request headers from the current session, user, company and tenancy in
 * Environments.Instance. Each public call first checks whether the transaction code is
 * third-party, using its first five characters. It then builds the Com1 and Com2 header parts, and
 * Request also adds paging, a crypt type and key setup. All three paths read CurUser, and Com2
 * reads CurCompany, so both must be set before any call, or a NullReferenceException follows.
 */
using Allemex.Common.Env;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Allemex.Common.Service
{
    public class CommonService
    {
        #region [字段]

        /// <summary>
        /// Only IsPoe reads this list, and it needs an exact, case-sensitive match. A code with an
        /// extra suffix, such as "P1950.1", is not included.
        /// </summary>
        private static List<string> DownloadList = new List<string>
        {
            "I3QL030",
            "P1950",
            "Q5.02.1.8.1.5.2",
            "Q5000",
            "Q7.02.1.8.0.5.2",
            "Q7000",
            "Q9.02.1.8.0.9.2",
            "Q9000",
            "R0.01.1.1.2.0.2",
            "R3.01.1.1.2.0.2",
            "R4.01.1.1.2.0.2"
        };

        #endregion

        #region [方法]

        /// <summary>
        /// 下载(只传文件，不返回文件路径）
        /// </summary>
        /// <param name="msgBodyEntity"></param>
        /// <param name="sysTxCode"></param>
        /// <param name="filePath"></param>
        public static void Download(
            Communication.Msg.RequestMsgBodyEntity msgBodyEntity,
            string sysTxCode,
            string filePath
        )
        {
            // Download builds only the Com1 and Com2 headers. It sets no paging, crypt type or
            // key, unlike Request.
            bool isThirdParty = IsThirdParty(sysTxCode);
            var msbBodyCom1 = GetRequestMsgBodyCom1(sysTxCode, isThirdParty);
            var msbBodyCom2 = GetRequestMsgBodyCom2(isThirdParty);
            
            Communication.Http.HttpServiceWrapper.Download(
                Allemex.Core.Server.ServerTypeEnum.SvcServiceHost,
                msgBodyEntity,
                msbBodyCom1,
                msbBodyCom2,
                sysTxCode,
                Environments.Instance.SessionId,
                Environments.Instance.CurUser.EmpeIdLandNm,
                filePath);
        }

        /// <summary>
        /// 上传(只传文件，返回文件路径）
        /// </summary>
        /// <param name="sysTxCode"></param>
        /// <param name="filePath"></param>
        public static string Upload(
            string sysTxCode,
            string filePath
        )
        {
            bool isThirdParty = IsThirdParty(sysTxCode);
            var msbBodyCom1 = GetRequestMsgBodyCom1(sysTxCode, isThirdParty);
            var msbBodyCom2 = GetRequestMsgBodyCom2(isThirdParty);
            // Returns the wrapper's string unchanged, with no null or empty check.
            return Communication.Http.HttpServiceWrapper.Upload(
                Allemex.Core.Server.ServerTypeEnum.SvcServiceHost,
                msbBodyCom1,
                msbBodyCom2,
                sysTxCode,
                Environments.Instance.SessionId,
                Environments.Instance.CurUser.EmpeIdLandNm,
                filePath);
        }

        /// <summary>
        /// 请求URL地址
        /// </summary>
        /// <param name="url"></param>
        /// <returns>获得的串（uri）</returns>
        public static string RequestUrl(string url)
        {
            // Passes the url straight through, adding no headers, session or user data.
            return Communication.Http.HttpServiceWrapper.RequestUrl(url);
        }

        /// <summary>
        /// 请求（非分页）
        /// </summary>
        /// <param name="msgBodyEntity"></param>
        /// <param name="sysTxCode"></param>
        /// <returns></returns>
        public static T Request<T>(
            Communication.Msg.RequestMsgBodyEntity msgBodyEntity,
            string sysTxCode
        )
            where T : Communication.Msg.ResponseMsgBodyEntity
        {
            // The local pageParam is passed by ref but then thrown away, so any paging data the
            // wrapper writes back is lost. Both zeros go into Com4 as RecInPage 0 and PageJump 0.
            Communication.Msg.ResponseMsgBodyComb pageParam = null;
            return Request<T>(msgBodyEntity, sysTxCode, 0, 0, ref pageParam);
        }

        /// <summary>
        /// 请求(兼容各种情况)
        /// </summary>
        /// <param name="msgBodyEntity"></param>
        /// <param name="sysTxCode"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public static T Request<T>(
            Communication.Msg.RequestMsgBodyEntity msgBodyEntity,
            string sysTxCode,
            int pageJump,
            int recPerPage,
            ref Communication.Msg.ResponseMsgBodyComb pageParam
        )
            where T : Communication.Msg.ResponseMsgBodyEntity
        {
            bool isThirdParty = IsThirdParty(sysTxCode);
            // The crypt type comes from an exact match on the code. The two codes it treats
            // specially are the same two that skip InitKey below.
            var ctyType = GetCryptType(sysTxCode);
            // These two codes use their own crypt types, returned by GetCryptType, so the shared
            // key is not initialised for them; nor for the two key-exchange codes that InitKey
            // itself sends.
            if ((sysTxCode != "I5.10.0.2.14.9") && (sysTxCode != "P5.01.1.1.24.9")
                && (sysTxCode != "P1030C013") && (sysTxCode != "P1030C014"))
            {
                Communication.Helper.CryptInfoHandler.Instance.InitKey();
            }

            var msbBodyCom1 = GetRequestMsgBodyCom1(sysTxCode, isThirdParty);
            var msbBodyCom2 = GetRequestMsgBodyCom2(isThirdParty);
            var msbBodyCom4 = GetRequestMsgBodyCom4(recPerPage, pageJump);

            // For the exact codes in DownloadList, the caller's body object is changed in place,
            // and IpAdr and MacAdr are overwritten. A null body skips this step, and the null is
            // still sent on.
            if ((msgBodyEntity != null) && (IsPoe(sysTxCode)))
            {
                msgBodyEntity.IpAdr = Communication.Helper.NetworkInfoHelper.GetRequestIP();
                msgBodyEntity.MacAdr = Communication.Helper.NetworkInfoHelper.GetMacAddress();
            }

            // Because pageParam is passed by ref, the wrapper can replace the caller's variable.
            // Paged callers read the page data back from it.
            return Communication.Http.HttpServiceWrapper.Request<T>(
                Allemex.Core.Server.ServerTypeEnum.SvcServiceHost,
                msgBodyEntity,
                msbBodyCom1,
                msbBodyCom2,
                msbBodyCom4,
                sysTxCode: sysTxCode,                
                sessionId: Environments.Instance.SessionId,
                empeIdLandNm: Environments.Instance.CurUser.EmpeIdLandNm,
                cryptType: ctyType,
                pageParam: ref pageParam
                );
        }

        /// <summary>
        /// 获取前置系统使用的交易码（与交易码相同）
        /// </summary>
        /// <param name="sysTxCode">交易码</param>
        /// <returns>交易码</returns>
        public static string GetFMFEUseId(string sysTxCode)
        {
            // Returns the input unchanged, and null gives null.
            return sysTxCode;
        }

        private static bool IsThirdParty(string sysTxCode)
        {
            // Compares only the first five characters. For example, "R4032.01" counts as
            // third-party, and a code shorter than five characters does not. A null code throws.
            var thirdPartyCodes = new List<string> { "R4032", "R4004", "R1010", "R1012", "R1017", "R1907", "P9001", "C9514", "R5520", "R4070" };
            return sysTxCode.Length >= 5 && thirdPartyCodes.Contains(sysTxCode.Substring(0, 5));
        }

        private static Allemex.Core.Encrypt.CryptType GetCryptType(string sysTxCode)
        {
            // Any other code falls through to GX, including null. Request, however, has already
            // called IsThirdParty, which throws on null.
            if (sysTxCode == "I5.10.0.2.14.9")
            {
                //点票
                return Allemex.Core.Encrypt.CryptType.NEEC;
            }
            else if (sysTxCode == "P5.01.1.1.24.9")
            {
                //民农 
                return Allemex.Core.Encrypt.CryptType.CATL;
            }
            return Allemex.Core.Encrypt.CryptType.GX;
        }

        private static Communication.Msg.RequestMsgBodyCom1 GetRequestMsgBodyCom1(string sysTxCode, bool isThirdParty)
        {
            // The clock is read once, so the date and time come from the same moment. With two
            // separate reads around midnight, 23:59:59 could be paired with the next day's date.
            // Local time is used, with a 24-hour clock.
            var now = DateTime.Now;

            // TxnInsId is the only Com1 field that depends on the third-party check. A code
            // starting "R4004" sends the current company id, and any other code sends the fixed
            // literal. The other literals are the same for every request.
            var msbBodyCom1 = new Communication.Msg.RequestMsgBodyCom1
            {
                MultiTenancyId = Environments.Instance.MultiTenancyId,
                TxnDt = now.ToString("yyyyMMdd"),
                TxnTm = now.ToString("HHmmss"),
                TxnIttChnlCgyCode = "0",
                TxnIttChnlId = "23186",
                TxnStffId = "FG005",
                TxnInsId = isThirdParty ? Environments.Instance.CurCompany.CompanyId : "GX004",
                LngId = "86",
                BsnMtEntIDr = Environments.Instance.MultiTenancyId
            };

            return msbBodyCom1;
        }

        private static Communication.Msg.RequestMsgBodyCom2 GetRequestMsgBodyCom2(bool isThirdParty)
        {
            // For codes that are not third-party, the four identity fields are sent as empty
            // strings rather than null. BlngInstNm, EmpeNm and PID are always filled, and
            // LctInstLvl is always empty.
            var msbBodyCom2 = new Communication.Msg.RequestMsgBodyCom2
            {
                BlngInstNm = Environments.Instance.CurCompany.CompanyNm,
                LctInstLvl = "",
                EmpeNm = Environments.Instance.CurUser.EntpOprNm,
                PID = Environments.Instance.CurUser.UserId,
                EmpeIdLandNm = isThirdParty ? Environments.Instance.CurUser.EmpeIdLandNm : string.Empty,
                CstId = isThirdParty ? Environments.Instance.CurCompany.CompanyId : string.Empty,
                CstNm = isThirdParty ? Environments.Instance.CurCompany.CompanyNm : string.Empty,
                EntpOprNm = isThirdParty ? Environments.Instance.CurUser.EntpOprNm : string.Empty,
            };
            return msbBodyCom2;
        }

        private static Communication.Msg.RequestMsgBodyCom4 GetRequestMsgBodyCom4(int recPerPage, int pageJump)
        {
            // Copies the values with no range check. The non-paged Request overload passes 0 for
            // both.
            var msbBodyCom4 = new Communication.Msg.RequestMsgBodyCom4
            {
                RecInPage = recPerPage,
                PageJump = pageJump
            };
            return msbBodyCom4;
        }

        /// <summary>
        /// POE点票系统报文头特殊处理
        /// </summary>
        /// <param name="sysTxCode"></param>
        /// <returns></returns>
        private static bool IsPoe(string sysTxCode)
        {
            // List.Contains uses ordinal string equality, so a null code returns false here.
            return DownloadList.Contains(sysTxCode);
        }

        #endregion

    }
}
