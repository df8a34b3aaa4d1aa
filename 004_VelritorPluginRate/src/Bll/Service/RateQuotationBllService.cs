/*
 * Each method sends its typed request to CommonService.Request with a fixed transaction code and
 * returns the typed response unchanged. These cover product types, rate package templates and
 * their changes, and spread tiers. No paging is used and no response is checked for null.
 */
using Allemex.Communication.VO.P8.A0541K657;
using Allemex.Communication.VO.P8.A0541K658;
using Allemex.Communication.VO.P8.A0541MR47;
using Allemex.Communication.VO.P8.A0551R427;
using Allemex.Common.Service;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public class RateQuotationBllService: IRateQuotationBllService
    {
        //金融产品信息维护流程6.3.12显示金融产品类型(0541MR47)
        public ResponseA0541MR47 GetRateQuotationProducts(RequestA0541MR47 request)
        {
            return CommonService.Request<ResponseA0541MR47>(request, "A0541MR47");
        }
        /// <summary>
        /// 取得利率包模板类型
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541K657 GetRateQuotationCstTpl(RequestA0541K657 request)
        {
            return CommonService.Request<ResponseA0541K657>(request, "A0541K657");
        }
        /// <summary>
        /// 修改利率包模板列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0541K658 ModifyRateQuotationCstTpl(RequestA0541K658 request)
        {
            return CommonService.Request<ResponseA0541K658>(request, "A0541K658");
        }
        /// <summary>
        /// 明确点差档次表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551R427 GetToCstPntDifDtl(RequestA0551R427 request)
        {
            return CommonService.Request<ResponseA0551R427>(request, "A0551R427");
        }
    }
}
