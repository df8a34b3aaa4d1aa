using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET10;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Communication.VO.P8.A0541ET54;
using Allemex.Communication.VO.P8.A0541ET59;
using Allemex.Communication.VO.P8.A0541ET91;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    /// <summary>
    /// Contract implemented by TraderManagementBllService; several members return null or throw on
    /// a null back-end response, so callers must handle both.
    /// </summary>
    public interface ITraderManagementBllService
    {
        /// <summary>
        /// 查询交易员
        /// </summary>
        /// <param name="empeIdLandNm"></param>
        /// <param name="entpOprNm"></param>
        /// <param name="Relations"></param>
        /// <param name="entpOprStCd"></param>
        /// <returns></returns>
        List<Allemex.Communication.VO.P8.A0541ET13.TraderInfo> Select(string empeIdLandNm, string entpOprNm, System.Collections.ObjectModel.ObservableCollection<object> Relations, string entpOprStCd);
        /// <summary>
        /// pageJump and recPerPage choose the page; pageParam returns the reply's paging state by
        /// ref.
        /// </summary>
        List<Allemex.Communication.VO.P8.A0541ET13.TraderInfo> Select(string empeIdLandNm, string entpOprNm, System.Collections.ObjectModel.ObservableCollection<object> relations, string entpOprStCd,
                                    int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// Lists the traders linked to one customer id for the given login name.
        /// </summary>
        List<Allemex.Communication.VO.P8.A0541ET54.TraderInfo> RetriveTraders(string empeIdLandNm, string cstId);

        /// <summary>
        /// 获取交易员详细信息
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        ResponseA0541ET12 RetriveTraderDetail(string traderId);

        /// <summary>
        /// 添加交易员
        /// </summary>
        /// <param name="request"></param>
        void AddTrader(RequestA0541ET09 request);

        /// <summary>
        /// 修改交易员
        /// </summary>
        /// <param name="request"></param>
        void UpdateTrader(RequestA0541ET10 request);

        /// <summary>
        /// 删除交易员
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        bool DeleteTrader(string traderId);

        /// <summary>
        /// 启用交易员
        /// </summary>
        /// <param name="traderId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        bool AbleTrader(string traderId, string loginUser, string loginId, string status);

        /// <summary>
        /// 获取自己所属的帐户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<RelationCorp> GetRelaCoGrp(string userId);

        /// <summary>
        /// 获取交易员帐户集
        /// </summary>
        /// <param name="traderId"></param>
        /// <returns></returns>
        List<RelaCoInfo> GetRelaCoInfoGrp(string traderId);

        /// <summary>
        /// 查看交易员信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<PDInfoGrpVO> GetRealTraderRoles(string userId);
    }
}
