using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H004;
using Allemex.Communication.VO.P8.A0541H023;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Communication.VO.P8.A0541H070;
using Allemex.Communication.VO.P8.A0541H071;
using Allemex.Communication.VO.P8.A0541H072;
using Allemex.Communication.VO.P8.A0541H073;
using Allemex.Communication.VO.P8.A0541H090;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// 债券上市前公示
    /// </summary>
    public interface IFirstHalfBllService
    {
        /// <summary>
        /// 预览债券详情
        /// </summary>
        ResponseA0541H004 SelectA0541H004(string code);
        /// <summary>
        /// 按简称预览债券详情
        /// </summary>
        ResponseA0541H004 SelectA0541H004ByShortNm(string shortNm);
        /// <summary>
        /// 客户参与申购情况
        /// </summary>
        ResponseA0541H023 SelectA0541H023(string cstEntrstOrdrRcrdId, string adlFldHpnInd, string bondBidInvIssuInfId, string cstID);
        /// <summary>
        /// 债券上市前公示 全量上传 数据下载
        /// </summary>
        ResponseA0541H035 SelectA0541H035(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID);
        /// <summary>
        /// 上传债券签单文件查询
        /// </summary>
        ResponseA0541H050 SelectA0541H050(string cstEntrstOrdrRcrdID);
        /// <summary>
        /// 合格以上投资者非公开发行债券代销结果查询
        /// </summary>
        ResponseA0541H070 SelectA0541H070(string rlTmInd, string bondBidInvIssuInfID, string lvl1HlfDstrOfrRcrdID);
        /// <summary>
        /// 更新客户代销明细情况
        /// </summary>
        ResponseA0541H071 InsertA0541H071(RequestA0541H071 request);
        /// <summary>
        /// 查询受托方清算路径信息
        /// </summary>
        ResponseA0541H072 SelectA0541H072(string bondBidInvIssuInfID, string cstId, string cstNm);
        /// <summary>
        /// 查询委托方客户账户开立情况
        /// </summary>
        ResponseA0541H073 SelectA0541H073(string bondBidInvIssuInfID, string cstId, string cstNm);
        /// <summary>
        /// 债券非公开发行全部完成代销清算通知
        /// </summary>
        void InsertA0541H074(string cstEntrstOrdrRcrdID, string cstEntrstDstrDlRcrdID, string lvl1HlfDstrOfrRcrdID);
        /// <summary>
        /// 查询非公开发行债券承销合同签署情况
        /// </summary>
        ResponseA0541H090 SelectA0541H090(RequestA0541H090 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 文件下载
        /// </summary>
        void DownloadReport(string f9FileIndexNo, string file);
        /// <summary>
        /// 发行期查询
        /// </summary>
        ResponseA0541H003 SelectA0541H003(string bondBidInvIssuInfID);
    }
}
