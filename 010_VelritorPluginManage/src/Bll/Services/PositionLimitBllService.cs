/*
 * Reads and saves position limits for one trader through two back-end requests. The read wraps the
 * trader id in a one-item TrdrGRP list and returns the reply's TrdrGRP, or null when there is no
 * reply. The save sends the trader id with the caller's VrtyLimitGRP list and returns nothing.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551C517;
using Allemex.Communication.VO.P8.A0551C518;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Services {
    public class PositionLimitBllService : IPositionLimitBllService {

        #region public
        /// <returns>RespTrdrGroVo：交易员持仓限额信息；返回null：获取失败</returns>
        public List<RespTrdrGroVo> RetivePositionLimit(string traderId) {
            // The request takes a list of traders, but only the one given id is sent.
            TrdrGroVo trdrGrp = new TrdrGroVo() { TrdrID = traderId };
            List<TrdrGroVo> trdrGRP = new List<TrdrGroVo>() { trdrGrp };

            Allemex.Communication.VO.P8.A0551C518.RequestA0551C518 request = new Allemex.Communication.VO.P8.A0551C518.RequestA0551C518();
            request.TrdrGRP = trdrGRP;

            var response = CommonService.Request<Allemex.Communication.VO.P8.A0551C518.ResponseA0551C518>(request, "A0551C518");

            return response?.TrdrGRP;
        }

        /// <param name="vrtyLimitList">保存后台所需要的数据（固收商品和纯资源商品一起保存，以后台给出的为准）</param>
        public void SavePositionLimit(string traderId, List<Allemex.Communication.VO.P8.A0551C517.VrtyLimitGropVo> vrtyLimitList) {
            var request = new Allemex.Communication.VO.P8.A0551C517.RequestA0551C517();
            request.TrdrID = traderId;
            request.VrtyLimitGRP = vrtyLimitList;

            var response = CommonService.Request<Allemex.Communication.VO.P8.A0551C517.ResponseA0551C517>(request, "A0551C517");
        }
        #endregion

    }
}
