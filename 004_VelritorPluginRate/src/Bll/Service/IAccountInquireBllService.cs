/*
 * Declares the account-inquiry operations that AccountInquireBllService implements: two paged
 * searches sharing a ref pageParam, four GetFileId overloads, two GetAccountInfo overloads and a
 * report download. Overloads are resolved at compile time by request type, so a caller picks the
 * transaction by the request object it builds.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K149;
using Allemex.Communication.VO.P8.A0541K185;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0541K653;
using Allemex.Communication.VO.P8.A0551R412;
using Allemex.Communication.VO.P8.A0551R420;
using Allemex.Communication.VO.P8.A0551R421;
using Allemex.Communication.VO.P8.A0551R423;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IAccountInquireBllService
    {

        /// <summary>
        /// 衍生交易账户查询信息（已完成）
        /// </summary>
        ResponseA0551R421 SeachAccountInfo(RequestA0551R421 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 关联交易查询信息（已完成）
        /// </summary>
        ResponseA0541K149 SeachSameBusAccountInfo(RequestA0541K149 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 衍生交易账户下载功能
        /// </summary>
        ResponseA0551R420 GetFileId(RequestA0551R420 request);

        /// <summary>
        /// 关联交易账户下载功能
        /// </summary>
        ResponseA0541K185 GetFileId(RequestA0541K185 request);

        /// <summary>
        /// 衍生交易账户下载功能
        /// </summary>
        ResponseA0551R423 GetFileId(RequestA0551R423 request);


        /// <summary>
        /// 查询某笔衍生交易详细信息
        /// </summary>
        ResponseA0551R412 GetAccountInfo(RequestA0551R412 request);

        /// <summary>
        /// 查询某笔衍生交易详细信息（关联交易）
        /// </summary>
        ResponseA0541K133 GetAccountInfo(RequestA0541K133 request);
       


        /// <summary>
        /// The implementation sends f9FileIndexNo as P9BusId and passes file to the download call
        /// unchanged; the @ prefix has no effect, since file is not a C# keyword.
        /// </summary>
        void DownloadReport(string f9FileIndexNo, string @file);

        /// <summary>
        /// 衍生交易账户下载功能（关联交易）
        /// </summary>
        ResponseA0541K653 GetFileId(RequestA0541K653 request);



    }

}
