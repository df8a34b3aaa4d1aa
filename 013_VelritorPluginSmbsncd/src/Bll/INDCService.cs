using Allemex.Communication.VO.P8.A0541H110;
using Allemex.Communication.Msg;
using System.Collections.Generic;
using Velritor.plugin.Smbsncd.Model;
using Allemex.Communication.VO.P8.A0541H105;
using Allemex.Communication.VO.P8.A0541H107;
using Allemex.Communication.VO.P8.A0541H108;
using Allemex.Communication.VO.P8.A0541R008;

namespace Velritor.plugin.Smbsncd.Bll
{
    /// <summary>
    /// Contract for order queries, market listing, order saving and investor-group lookup in the
    /// deposit-certificate module.
    /// </summary>
    public interface INDCService
    {
        /// <summary>
        /// 根据条件查询订单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<OrderDataEntity> GetORDRGRP(RequestA0541H110 request);

        /// <summary>
        /// 根据条件查询订单列表(分页)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump">第几页</param>
        /// <param name="recPerPage">每页几笔</param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<OrderDataEntity> GetORDRGRP(RequestA0541H110 request
            , int pageJump
            , int recPerPage
            , ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 获取行情信息和可用量信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<SMBSNCTFOFDEPOFRANCVoEx> GetMarketList(RequestA0541H105 request);

        /// <summary>
        /// 修改的保存操作
        /// </summary>
        /// <param name="rcrdMgTpCd"></param>
        /// <param name="smBsnCtfOfDepQnAncID"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        bool SaveOrderListA0541H108(string rcrdMgTpCd, string smBsnCtfOfDepQnAncID, List<Allemex.Communication.VO.P8.A0541H108.ORDRVo> list);

        /// <summary>
        /// 点击查询按钮
        /// </summary>
        /// <param name="rcrdMgTpCd"></param>
        /// <param name="smBsnCtfOfDepQnAncID"></param>
        /// <param name="list"></param>
        /// <param name="ordrgrplist"></param>
        /// <returns></returns>
        bool SaveOrderList(string rcrdMgTpCd, string smBsnCtfOfDepQnAncID, List<Allemex.Communication.VO.P8.A0541H107.ORDRVo> list, out List<OrdrGRP> ordrgrplist);

        /// <summary>
        /// 投资人分组查询
        /// </summary>
        /// <returns></returns>
        List<CntprGroup> GetCntprGroupList();

    }
}
