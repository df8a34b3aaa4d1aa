using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET14;
using Allemex.Communication.VO.P8.A0541ET16;
using Allemex.Communication.VO.P8.A0541ET17;
using Allemex.Communication.VO.P8.A0541ET18;
using Allemex.Communication.VO.P8.A0541ET60;
using Allemex.Communication.VO.P8.A0541ET64;
using Allemex.Communication.VO.P8.A0541ET67;
using Allemex.Communication.VO.P8.A0541ET84;
using Allemex.Communication.VO.P8.A0541ET89;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    /// <summary>
    /// Trader authorization per customer and product: product limits, process limits, commodity
    /// rights and limit checks.
    /// </summary>
    public interface IAuthManageBllService
    {
        /// <summary>
        ///  检索产品及额度总额
        /// </summary>
        /// <param name="cstId"></param>
        /// <returns></returns>
        List<ProductLimitVO> RetiveProductLimit(string cstId);

        /// <summary>
        /// 检索交易员授权
        /// </summary>
        /// <param name="cstId"></param>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <param name="pdIds"></param>
        /// <returns></returns>
        List<TraderGrpVO> RetriveTraderAuths(string cstId, string userId, string userName, System.Collections.ObjectModel.ObservableCollection<object> pdIds, string loginUserId);

        /// <summary>
        /// Paged form of RetriveTraderAuths; pageParam carries paging state in and out by ref.
        /// </summary>
        List<TraderGrpVO> RetriveTraderAuths(string cstId, string userId, string userName, System.Collections.ObjectModel.ObservableCollection<object> pdIds, string loginUserId, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 获取交易员授权明细
        /// </summary>
        /// <param name="stmAhnId"></param>
        /// <returns></returns>
        ResponseA0541ET16 RetriveTraderAuthDetail(string stmAhnId);

        /// <summary>
        /// 获取交易员授权信息
        /// </summary>
        /// <param name="cstId"></param>
        /// <param name="userId"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        ResponseA0541ET84 RetriveTraderProcessDetail(string cstId, string userId, string pdId);

        /// <summary>
        /// 添加交易员授权
        /// </summary>
        /// <param name="processLimitList"></param>
        /// <param name="cmdtyARList"></param>
        void AddTraderAuth(string cstId, string userId, string pdId, List<ProcessLimitVO> processLimitList, List<CmdtyARGrpVO> cmdtyARList);

        /// <summary>
        /// 修改交易员授权
        /// </summary>
        /// <param name="cstId"></param>
        /// <param name="userId"></param>
        /// <param name="pdId"></param>
        /// <param name="processLimitList"></param>
        /// <param name="cmdtyARList"></param>
        void ModificationTraderAuth(string stmAhnId, string cstId, string userId, string pdId, List<ProcessLimitVO> processLimitList, List<CmdtyARGrpVO> cmdtyARList);

        /// <summary>
        /// 删除交易员授权
        /// </summary>
        /// <param name="stmAhnId"></param>
        void DeleteTraderAuth(string stmAhnId);

        /// <summary>
        /// 额度校验
        /// </summary>
        /// <param name="stmAhnId"></param>
        /// <param name="cstId"></param>
        /// <param name="empeIdLandNm"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        List<LimitGrpVerifyVO> ValidateAuthRole(string stmAhnId, string cstId, string empeIdLandNm, string pdId);

        /// <summary>
        /// 检索交易员产品工序
        /// </summary>
        /// <param name="cstId"></param>
        /// <param name="empeIdLandNm"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        List<ProcessPdGrpVO> RetriveProcess(string cstId, string empeIdLandNm, string pdId);

        /// <summary>
        /// Paged form of RetriveProcess; pageParam carries paging state in and out by ref.
        /// </summary>
        List<ProcessPdGrpVO> RetriveProcess(string cstId, string empeIdLandNm, string pdId, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 删除工序授权
        /// </summary>
        /// <param name="request"></param>
        void DeleteProcessAuth(RequestA0541ET64 request);

        /// <summary>
        /// 根据用户信息获取产品及工序
        /// </summary>
        /// <param name="cstId"></param>
        /// <param name="empeIdLandNm"></param>
        /// <returns></returns>
        List<ProcessPdGrp> RetriveProcessPd(string cstId, string empeIdLandNm);
    }
}
