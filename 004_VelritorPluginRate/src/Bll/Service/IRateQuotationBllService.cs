/*
 * Assembly-internal rate quotation calls. They cover product lookup for customer quoting, reading
 * and modifying a customer template, and a GetToCstPntDifDtl lookup via A0551R427.
 */
using Allemex.Communication.VO.P8.A0541MR47;
using Allemex.Communication.VO.P8.A0541K657;
using Allemex.Communication.VO.P8.A0541K658;
using Allemex.Communication.VO.P8.A0551R427;

namespace Velritor.Plugin.Rate.Bll.Service
{
    internal interface IRateQuotationBllService
    {
        /** 客户报价-产品查询 */
        ResponseA0541MR47 GetRateQuotationProducts(RequestA0541MR47 request);

        ResponseA0541K657 GetRateQuotationCstTpl(RequestA0541K657 request);

        ResponseA0541K658 ModifyRateQuotationCstTpl(RequestA0541K658 request);

        ResponseA0551R427 GetToCstPntDifDtl(RequestA0551R427 request);
    }
}
