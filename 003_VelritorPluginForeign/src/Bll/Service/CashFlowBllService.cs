/*
 * Maps each operation of ICashFlowBllService to one back-end transaction. Every method hands its
 * request to CommonService.Request with the code matching the request type's name and returns the
 * response unchanged. Nothing is caught here; CashFlowBiz wraps these calls and turns exceptions
 * into null results.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z005;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Communication.VO.P8.A0551Z009;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0052IQ02;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class CashFlowBllService : ICashFlowBllService
    {
        /// <summary>
        /// Sends the same A0551EA21 code as ForeginInvestReportBllService.QueryIvsCnsltCcy.
        /// CashFlowBiz.GetCashFlowCcyPair uses that one, not this method.
        /// </summary>
        public ResponseA0551EA21 QueryCurrency(RequestA0551EA21 request)
        {
            return CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
        }

        public ResponseA0551Z003 TrgtPrcVerification(RequestA0551Z003 request)
        {
            return CommonService.Request<ResponseA0551Z003>(request, "A0551Z003");
        }

        public ResponseA0551Z004 InvestmentInfoInput(RequestA0551Z004 request)
        {
            return CommonService.Request<ResponseA0551Z004>(request, "A0551Z004");
        }

        public ResponseA0551Z005 QueryTeltevanUnExchangeDb(RequestA0551Z005 request)
        {
            return CommonService.Request<ResponseA0551Z005>(request, "A0551Z005");
        }

        public ResponseA0551Z009 InvestmentInfoQuery(RequestA0551Z009 request)
        {
            return CommonService.Request<ResponseA0551Z009>(request, "A0551Z009");
        }

        /// <summary>
        /// The two questionnaire methods send A0052-series codes, while the other methods here send
        /// A0551 codes.
        /// </summary>
        public ResponseA0052IQ01 CustomerSurveyQuery(RequestA0052IQ01 request)
        {
            return CommonService.Request<ResponseA0052IQ01>(request, "A0052IQ01");
        }

        public ResponseA0052IQ02 CustomerSurvey(RequestA0052IQ02 request)
        {
            return CommonService.Request<ResponseA0052IQ02>(request, "A0052IQ02");
        }

        public ResponseA0551Z006 ForeginInvestReport(RequestA0551Z006 request)
        {
            return CommonService.Request<ResponseA0551Z006>(request, "A0551Z006");
        }
    }
}
