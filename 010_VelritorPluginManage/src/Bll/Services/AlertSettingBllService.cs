/*
 * Reads and saves three kinds of reminder setting for a user, one read and one save each, six
 * methods in all. Each method builds a request from its arguments or takes one the caller has
 * already built. It sends the request through CommonService.Request with the matching service
 * code. Reads return the reply's RmndrTpGrp list, or null when no reply comes back. No state is
 * kept, so the calls can be made in any order.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541ET28;
using System.Collections.Generic;

namespace Velritor.Plugin.Manage.Bll.Services {
    public class AlertSettingBllService : IAlertSettingBllService {

        #region pulbic
        /// <summary>
        /// Only the user id is sent. The ET30 reply's RmndrTpGrp list is returned as it is, or null
        /// if the reply is null.
        /// </summary>
        public List<RmndrTpGroupVO> RetriveBondAlertSetting(string userId) {
            Allemex.Communication.VO.P8.A0541ET30.RequestA0541ET30 request = new Allemex.Communication.VO.P8.A0541ET30.RequestA0541ET30();
            request.EmpeIdLandNm = userId;

            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET30.ResponseA0541ET30>(request, "A0541ET30");
            return response?.RmndrTpGrp;
        }

        /// <summary>
        /// The caller builds the whole ET28 request; this method only sends it and returns nothing.
        /// </summary>
        public void SaveBondAlertSetting(RequestA0541ET28 request) {
            CommonService.Request<ResponseA0541ET28>(request, "A0541ET28");
        }

        #endregion

        /// <summary>
        /// Reads the settings for one user and one product. The items come back as the ET94
        /// RmndrTpGrpVo type, which is the same type SaveAlertSetting sends, so a list read here
        /// can be edited and passed straight back.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET94.RmndrTpGrpVo> RetriveAlertSetting(string userId, string pdId) {
            Allemex.Communication.VO.P8.A0541ET95.RequestA0541ET95 request = new Allemex.Communication.VO.P8.A0541ET95.RequestA0541ET95();
            request.EMPEIDLANDNM = userId;
            request.PDID = pdId;
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET95.ResponseA0541ET95>(request, "A0541ET95");
            return response?.RmndrTpGrp;
        }


        /// <summary>
        /// The caller's list is placed into the ET94 request unchanged, and no result is returned.
        /// </summary>
        public void SaveAlertSetting(string userId, string pdId, List<Allemex.Communication.VO.P8.A0541ET94.RmndrTpGrpVo> rmndrTpGrp) {
            Allemex.Communication.VO.P8.A0541ET94.RequestA0541ET94 request = new Allemex.Communication.VO.P8.A0541ET94.RequestA0541ET94();
            request.EMPEIDLANDNM = userId;
            request.PDID = pdId;
            request.RmndrTpGrp = rmndrTpGrp;
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET94.ResponseA0541ET94>(request, "A0541ET94");
        }

        /// <summary>
        /// The request is sent as ET97, but the items come back as the ET96 group type, the same
        /// namespace as the request that SaveFxRateSetting takes.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541ET96.RmndrTpGrp> RetriveFxRateSetting(string userId, string pdId) {
            Allemex.Communication.VO.P8.A0541ET97.RequestA0541ET97 request = new Allemex.Communication.VO.P8.A0541ET97.RequestA0541ET97();
            request.EMPEIDLANDNM = userId;
            request.PDID = pdId;
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET97.ResponseA0541ET97>(request, "A0541ET97");
            return response?.RmndrTpGrp;
        }

        public void SaveFxRateSetting(Allemex.Communication.VO.P8.A0541ET96.RequestA0541ET96 request) {
            var response = CommonService.Request<Allemex.Communication.VO.P8.A0541ET96.ResponseA0541ET96>(request, "A0541ET96");
        }
    }
}
