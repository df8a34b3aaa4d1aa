using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541ET70;
using Allemex.Communication.VO.P8.A0541ET71;
using Allemex.Communication.VO.P8.A0541ET74;
using Allemex.Communication.VO.P8.A0541ET87;
using Allemex.Communication.VO.P8.A0651C003;
using Allemex.Communication.VO.P8.A00411169;

using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Interface
{
    /// <summary>
    /// Internal queries over signed accounts, account details, frozen amounts and export.
    /// </summary>
    internal interface ISignSeachMangeBllService
    {
        /// <summary>
        /// 请求查询
        /// </summary>
        /// <returns></returns>
        ResponseA0541ET04 SignSearch(RequestA0541ET04 request);

        /// <summary>
        /// 样本查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA00411169 SignSeachA00411169(RequestA00411169 request);

        /// <summary>
        /// 账户明细处分指令检索
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0651C003 ServiceA0651C003(RequestA0651C003 request);

        /// <summary>
        /// 检索签署账户
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<BalAccInfGrpVO> RetriveSignAccount(RequestA0541ET70 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 检索签署账户明细
        /// </summary>
        /// <param name="pdId"></param>
        /// <param name="cstId"></param>
        /// <param name="accId"></param>
        /// <param name="ccyCd"></param>
        /// <param name="cshExCd"></param>
        /// <returns></returns>
        ResponseA0541ET74 RetriveAccountDetails(string pdId, string cstId, string accId, string ccyCd, string cshExCd);

        /// <summary>
        /// 账户解冻
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        List<FrCltMrgnInfGrpVO> RetriveFnmktFrzAmts(RequestA0541ET87 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

        /// <summary>
        /// 导出签署帐户
        /// </summary>
        /// <param name="request"></param>
        string ExportSignAccount(RequestA0541ET71 request);


        /// <summary>
        /// Updates the address of the customer identified by cstId on behalf of the login in
        /// empeLandId.
        /// </summary>
        void UpdateAddress(string empeLandId, string cstId, string address);
    }
}
