/*
 * Lookups feeding a rate exposure calculation: customer account background, product-customer
 * matching, customer available limit, account balance, exposure conversion by currency code, and
 * risk exposure.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541MR22;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.A0551R170;
using Allemex.Communication.VO.P8.A0551R414;
using Allemex.Communication.VO.P8.A0621R203;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public interface IRateExposureCalculateBllService
    {
        ResponseA0551R414 GetCstActBKGRD(RequestA0551R414 request);

        ResponseA0551R170 GetPDCstMtch(RequestA0551R170 request);

        ResponseA0621R203 GetCstAvlLmt(RequestA0621R203 request);

        /// <summary>
        /// The E0181S421 types are fully qualified because that namespace is not among the imports.
        /// </summary>
        Allemex.Communication.VO.P8.E0181S421.ResponseE0181S421 GetAccountBalance(Allemex.Communication.VO.P8.E0181S421.RequestE0181S421 request);

        ResponseA0551E492 GetExposureConvertByCcyCd(RequestA0551E492 request);

        ResponseA0541MR22 GetRiskExposure(RequestA0541MR22 request);
    }
}
