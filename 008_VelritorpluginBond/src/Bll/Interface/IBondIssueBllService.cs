using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H034;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Communication.VO.P8.A0541H051;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// New issue listing, reminder setup, issue info, bookkeeping orders and signed-order file
    /// services.
    /// </summary>
    public interface IBondIssueBllService
    {
        /// <summary>
        /// 新发社会单债
        /// </summary>
        /// <param name="request"></param>
        /// <param name="CurrentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<ZbGrp> SeachBondNewIssue(RequestA0541H001 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 消息配置
        /// </summary>
        /// <param name="BondBidInvIssuInfID"></param>
        /// <param name="FcsInd"></param>
        /// <returns></returns>
        bool SendRmindme(string BondBidInvIssuInfID, string FcsInd);
        /// <summary>
        /// 获取选中债券的信息
        /// </summary>
        /// <param name="BondBidInvIssuInfID"></param>
        /// <returns></returns>
        ResponseA0541H003 GetBondIssueInfo(string BondBidInvIssuInfID);

        /// <summary>
        /// 债券簿记管理查询
        /// </summary>
        /// <returns></returns>
        List<CustomerOrder> SeachBidConFirm(RequestA0541H034 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 债券上市前公示 全量上传 数据下载
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541H035 LoadA0541H035(RequestA0541H035 request);
        /// <summary>
        /// 查询上传债券签单文件的客户查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541H050 LoadA0541H050(RequestA0541H050 request);
        /// <summary>
        /// 上传债券签单文件保存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0541H051 SaveA0541H051(RequestA0541H051 request);
    }
}
