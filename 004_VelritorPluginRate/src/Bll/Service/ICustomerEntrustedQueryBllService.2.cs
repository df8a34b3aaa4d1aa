/*
 * Entrustment queries: a paged search whose page descriptor flows back through ref pageParam, a
 * single-entrustment lookup, and a report download by file index number.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R405;
using Allemex.MQ;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface ICustomerEntrustedQueryBllService
    {
        ResponseA0551R405 SeachEntrusteInfo(RequestA0551R405 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        void DownloadReport(string f9FileIndexNo, string file);

        ResponseA0551R015 GetEntrustmentInfo(RequestA0551R015 request);
    } 
}
