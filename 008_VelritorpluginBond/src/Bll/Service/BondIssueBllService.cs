/*
 * Wraps the bond-issue requests to the back end: new-issue and bid-confirmation queries, the
 * reminder flag, issue detail, and loading and saving the issuing parameters. Every method builds
 * or receives one request object and sends it through CommonService.Request under the name of its
 * RequestType value. The paged queries hand pageParam through by reference so the caller's paging
 * state is updated. The reminder and detail calls also attach the signed-in company and user from
 * Environments.Instance, so they need a current company and user before they are called. Load and
 * save methods pass the request straight through and return the raw response.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H001;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H021;
using Allemex.Communication.VO.P8.A0541H034;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Communication.VO.P8.A0541H051;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 债券发行服务端
    /// 2014-8-20增加报价确认功能
    /// </summary>
    public class BondIssueBllService : IBondIssueBllService
    {
        #region A0541H001查询新发品种信息及发行记录查询

        /// <summary>
        /// 查询新发品种信息及发行记录查询
        /// </summary>
        /// <param name="request"></param>
        /// <param name="CurrentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public List<ZbGrp> SeachBondNewIssue(RequestA0541H001 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            // Starts as an empty list, so a null response gives an empty result instead of null;
            // when a response arrives, its group list is returned as it is.
            List<ZbGrp> newIssueInfoLst = new List<ZbGrp>();
            // pageParam goes by ref, so the paging data from the back end is written into the
            // caller's object.
            ResponseA0541H001 response = CommonService.Request<ResponseA0541H001>(request, RequestType.A0541H001.ToString(),
                CurrentPageSize, perPageSize, ref pageParam);
            if (response != null)
            {
                newIssueInfoLst = response.ZbGrp;
            }
            return newIssueInfoLst;
        }
        #endregion

        #region 设置  已提示请投标未处理标识
        /// <summary>
        /// 设置  已提示请投标未处理标识
        /// </summary>
        /// <param name="BondBidInvIssuInfID">债券招标发行信息ID </param>
        /// <param name="FcsInd">Y N</param>
        /// <returns></returns>
        public bool SendRmindme(string BondBidInvIssuInfID,string FcsInd)
        {
            // The typed response is never read. The request carries the issue ID, the focus flag,
            // and the current company and user from Environments.Instance.
            CommonService.Request<ResponseMsgBodyEntity>(
               new RequestA0541H021() 
               { 
                   BondBidInvIssuInfID = BondBidInvIssuInfID,
                   FcsInd=FcsInd,
                   CstID = Environments.Instance.CurCompany.CompanyId,
                   CstNm = Environments.Instance.CurCompany.CompanyNm,
                   EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
               }, RequestType.A0541H021.ToString()
                );
            // True is returned whenever Request returns without throwing, so the value does not
            // reflect what the back end answered.
            return true;
          
        }
        #endregion

        #region 发行信息详细
        /// <summary>
        /// 发行信息详细
        /// </summary>
        /// <param name="BondBidInvIssuInfID"></param>
        /// <returns></returns>
        public ResponseA0541H003 GetBondIssueInfo(string BondBidInvIssuInfID)
        {
            // Attaches the same company and user fields as the reminder call and returns the
            // response unchanged, null included.
            return CommonService.Request<ResponseA0541H003>(
              new RequestA0541H003()
              {
                  BondBidInvIssuInfID = BondBidInvIssuInfID,
                  CstID = Environments.Instance.CurCompany.CompanyId,
                  CstNm = Environments.Instance.CurCompany.CompanyNm,
                  EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm,
              }, RequestType.A0541H003.ToString()
               );
        }
        #endregion

        #region 查询客户点击确认的订单
        /// <summary>
        /// 查询客户报价确认情况(点击确认填充)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<CustomerOrder> SeachBidConFirm(RequestA0541H034 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            // Same pattern as the new-issue query: an empty list on a null response, otherwise the
            // response's order list.
            List<CustomerOrder> lstA0541H034 = new List<CustomerOrder>();
            ResponseA0541H034 response = CommonService.Request<ResponseA0541H034>(request, RequestType.A0541H034.ToString(),
                CurrentPageSize, perPageSize, ref pageParam);
            if (response != null)
            {
                lstA0541H034 = response.CustomerOrder;
            }
            return lstA0541H034;
        }
        #endregion

        #region 查询客户报价方向及报价方式
        /// <summary>
        /// 查询客户报价方向及报价方式
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H035 LoadA0541H035(RequestA0541H035 request)
        {
            // Plain pass-through: the caller builds the request and gets the raw response back.
            return CommonService.Request<ResponseA0541H035>(request, RequestType.A0541H035.ToString());

        }
        #endregion

        #region 查询发行担当参数
        /// <summary>
        /// 发行担当参数
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H050 LoadA0541H050(RequestA0541H050 request)
        {
            return CommonService.Request<ResponseA0541H050>(request, RequestType.A0541H050.ToString());

        }
        #endregion

        #region 保存发行担当参数
        /// <summary>
        /// 保存或修改发行担当参数
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541H051 SaveA0541H051(RequestA0541H051 request)
        {
            // Pass-through like the load calls; any result status inside the response is left for
            // the caller to inspect.
            return CommonService.Request<ResponseA0541H051>(request, 
                RequestType.A0541H051.ToString());

        }
        #endregion
    }
}
