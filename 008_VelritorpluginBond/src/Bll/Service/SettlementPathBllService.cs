/*
 * Wraps settlement path and trustee maintenance over CommonService. Two paged searches, A0541H044
 * for settlement paths and A0541H046 for trustees, return observable collections. Six write
 * methods send requests and report only whether a response came back. The three settlement writes
 * all go to A0541H043, and the three trustee writes all go to A0541H045, each with an identical
 * body. Which change happens is therefore decided only by the request the caller fills in.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H043;
using Allemex.Communication.VO.P8.A0541H044;
using Allemex.Communication.VO.P8.A0541H045;
using Allemex.Communication.VO.P8.A0541H046;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Bond.Bll.Service
{
    /// <summary>
    /// 清算路径
    /// </summary>
  public  class SettlementPathBllService : ISettlementPathBllService
    {
        /// <summary>
        /// 查询清算路径
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ObservableCollection<SetlGroupVO> SearchSettleData(RequestA0541H044 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // A new empty collection is the fallback, so a null response gives an empty
            // collection. Otherwise the response's own SeTLGROUP object is returned, not a copy.
            ObservableCollection<SetlGroupVO> results = new ObservableCollection<SetlGroupVO>();
            // pageParam is passed by ref, so paging data set by the call reaches the caller.
            ResponseA0541H044 response = CommonService.Request<ResponseA0541H044>(request, "A0541H044", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                results = response.SeTLGROUP;
            }
            return results;
        }
        /// <summary>
        /// 查询受托方
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageJump"></param>
        /// <param name="recPerPage"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public ObservableCollection<TsGroupVO> SearchTrusteeData(RequestA0541H046 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // Same pattern as SearchSettleData: an empty collection on a null response, otherwise
            // the response's TsGroup object.
            ObservableCollection<TsGroupVO> results = new ObservableCollection<TsGroupVO>();
            ResponseA0541H046 response = CommonService.Request<ResponseA0541H046>(request, "A0541H046", pageJump, recPerPage, ref pageParam);
            if (response != null)
            {
                results = response.TsGroup;
            }
            return results;
        }
        /// <summary>
        /// 插入清算
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool InsertSettle(RequestA0541H043 request)
        {
            // Any non-null response counts as success, whatever it contains; its fields are never
            // inspected.
            ResponseA0541H043 response = CommonService.Request<ResponseA0541H043>(request, "A0541H043");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 修改清算
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool UpdateSettle(RequestA0541H043 request)
        {
            // The body and service code match InsertSettle exactly, so an update is told apart
            // from an insert only by the contents of request.
            ResponseA0541H043 response = CommonService.Request<ResponseA0541H043>(request, "A0541H043");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除清算
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool DeleteSettle(RequestA0541H043 request)
        {
            // Identical to InsertSettle and UpdateSettle, so a delete must be expressed in the
            // request the caller builds.
            ResponseA0541H043 response = CommonService.Request<ResponseA0541H043>(request, "A0541H043");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入受托
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool InsertTrustee(RequestA0541H045 request)
        {
            // As with the settlement writes, true only means that a non-null response came back
            // from A0541H045.
            ResponseA0541H045 response = CommonService.Request<ResponseA0541H045>(request, "A0541H045");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 修改受托
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool UpdateTrustee(RequestA0541H045 request)
        {
            // Same body and code as InsertTrustee; only the request marks this as an update.
            ResponseA0541H045 response = CommonService.Request<ResponseA0541H045>(request, "A0541H045");
            if (response != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除受托
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool DeleteTrustee(RequestA0541H045 request)
        {
            // Same body and code as InsertTrustee and UpdateTrustee; only the request marks this
            // as a delete.
            ResponseA0541H045 response = CommonService.Request<ResponseA0541H045>(request, "A0541H045");
            if (response != null)
            {
                return true;
            }
            return false;
        }
    }
}
