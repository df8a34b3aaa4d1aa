using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H043;
using Allemex.Communication.VO.P8.A0541H044;
using Allemex.Communication.VO.P8.A0541H045;
using Allemex.Communication.VO.P8.A0541H046;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Bond.Bll.Interface
{
    /// <summary>
    /// 清算路径
    /// </summary>
    public interface ISettlementPathBllService
    {
        /// <summary>
        /// 查询清算路径
        /// </summary>
        ObservableCollection<SetlGroupVO> SearchSettleData(RequestA0541H044 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 插入清算
        /// </summary>
        bool InsertSettle(RequestA0541H043 request);
        /// <summary>
        /// 修改清算
        /// </summary>
        bool UpdateSettle(RequestA0541H043 request);
        /// <summary>
        /// 删除清算
        /// </summary>
        bool DeleteSettle(RequestA0541H043 request);
        /// <summary>
        /// 查询受托方
        /// </summary>
        ObservableCollection<TsGroupVO> SearchTrusteeData(RequestA0541H046 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);
        /// <summary>
        /// 插入受托
        /// </summary>
        bool InsertTrustee(RequestA0541H045 request);
        /// <summary>
        /// 修改受托
        /// </summary>
        bool UpdateTrustee(RequestA0541H045 request);
        /// <summary>
        /// 删除受托
        /// </summary>
        bool DeleteTrustee(RequestA0541H045 request);
    }
}
