using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R405;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 客户委托查询
    /// </summary>
    public interface ICustomerEntrustedQueryBllService
    {
        /// <summary>
        /// 查询客户委托列表
        /// </summary>
        ResponseA0551R405 SeachEntrusteInfo(RequestA0551R405 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 获得委托文件
        /// </summary>
        void DownloadReport(string f9FileIndexNo, string file);

        /// <summary>
        /// 查询委托书信息
        /// </summary>
        ResponseA0551R015 GetEntrustmentInfo(RequestA0551R015 request);


    }

}
