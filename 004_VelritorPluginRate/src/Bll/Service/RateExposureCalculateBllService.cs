/*
 * Wraps the exposure-calculation transactions: each of the seven methods sends its request to
 * CommonService under one fixed transaction code and returns the reply unchanged. None of them
 * substitutes an empty object for a null reply, so callers must check for null themselves. None
 * holds state, so the methods can be called in any order.
 */
using Allemex.Communication.VO.P8.A0551R414;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551R170;
using Allemex.Communication.VO.P8.A0541MR22;
using Allemex.Communication.VO.P8.A0621R203;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551E492;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 敞口计算 客服领域
    /// </summary>
    public class RateExposureCalculateBllService : IRateExposureCalculateBllService
    {
        /// <summary>
        /// 取出该客户衍生交易背景
        /// </summary>
        public ResponseA0551R414 GetCstActBKGRD(RequestA0551R414 request)
        {
            var response = CommonService.Request<ResponseA0551R414>(request, "A0551R414");

            return response;
        }

        /// <summary>
        /// 获取客户持仓风险等级
        /// </summary>
        public ResponseA0551R170 GetPDCstMtch(RequestA0551R170 request)
        {
            var response = CommonService.Request<ResponseA0551R170>(request, "A0551R170");

            return response;
        }

        /// <summary>
        /// 取出客户可用额度
        /// </summary>
        public ResponseA0621R203 GetCstAvlLmt(RequestA0621R203 request)
        {
            var response = CommonService.Request<ResponseA0621R203>(request, "A0621R203");

            return response;
        }

        /// <summary>
        /// 获得敞口试算结果
        /// </summary>
        public ResponseA09462003 GetCalculateExposure(RequestA09462003 request)
        {
            // The trial calculation comes from the service behind code A09462003; this method does
            // no arithmetic of its own.
            var response = CommonService.Request<ResponseA09462003>(request, "A09462003");

            return response;
        }

        /// <summary>
        /// 币账户查询
        /// </summary>
        public ResponseE0181S421 GetAccountBalance(RequestE0181S421 request)
        {
            var response = CommonService.Request<ResponseE0181S421>(request, "E0181S421");

            return response;
        }

        /// <summary>
        /// 本金折算/敞口折算
        /// </summary>
        public ResponseA0551E492 GetExposureConvertByCcyCd(RequestA0551E492 request)
        {
            // Any conversion happens behind code A0551E492; no currency or amount handling takes
            // place here.
            var response = CommonService.Request<ResponseA0551E492>(request, "A0551E492");

            return response;
        }

        /// <summary>
        /// 衍生交易风险敞口计算
        /// </summary>
        public ResponseA0541MR22 GetRiskExposure(RequestA0541MR22 request)
        {
            // The same pass-through as GetCalculateExposure, but under A0541MR22; the two replies
            // are separate types and are not merged here.
            var response = CommonService.Request<ResponseA0541MR22>(request, "A0541MR22");

            return response;
        }
    }
}
