/*
 * Account-inquiry contract. Paged searches return their page descriptor through a ref parameter.
 * GetFileId and GetAccountInfo are overloaded and chosen by request message type. Reports download
 * by file index number.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0541K149;
using Allemex.Communication.VO.P8.A0541K185;
using Allemex.Communication.VO.P8.A0541K653;
using Allemex.Communication.VO.P8.A0551R412;
using Allemex.Communication.VO.P8.A0551R420;
using Allemex.Communication.VO.P8.A0551R421;
using Allemex.Communication.VO.P8.A0551R423;
using Allemex.MQ;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IAccountInquireBllService
    {
        /// <summary>
        /// pageParam is passed by ref, so an implementation can replace the caller's page
        /// descriptor, not just mutate it.
        /// </summary>
        ResponseA0551R421 SeachAccountInfo(RequestA0551R421 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        ResponseA0541K149 SeachSameBusAccountInfo(RequestA0541K149 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        ResponseA0551R420 GetFileId(RequestA0551R420 request);
        ResponseA0541K185 GetFileId(RequestA0541K185 request);
        ResponseA0551R423 GetFileId(RequestA0551R423 request);
        void DownloadReport(string f9FileIndexNo, string file);

        ResponseA0551R412 GetAccountInfo(RequestA0551R412 request);
        ResponseA0541K133 GetAccountInfo(RequestA0541K133 request);

        ResponseA0541K653 GetFileId(RequestA0541K653 request);
    } 
}
