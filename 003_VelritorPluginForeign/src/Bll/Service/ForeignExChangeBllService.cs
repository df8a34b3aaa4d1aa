/*
 * Forwards foreign-exchange trading, quoting, inquiry-sheet and balance requests to
 * CommonService.Request, one transaction code per method, each code matching the suffix of its
 * response type. Most methods pass the caller's request through and return the whole response. A
 * few build the request themselves from plain strings and return a single field. The class holds
 * no fields, so no method relies on an earlier call. SeachInquirySheet is the only paged method:
 * it passes pageJump, recPerPage and a ref pageParam.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551E117;
using Allemex.Communication.VO.P8.A0551E222;
using Allemex.Communication.VO.P8.A0551E223;
using Allemex.Communication.VO.P8.A0551E434;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.A0551E493;
using Allemex.Communication.VO.P8.A0551E513;
using Allemex.Communication.VO.P8.A0551E512;
using Allemex.Communication.VO.P8.A0551E539;
using Allemex.Communication.VO.P8.A0551E656;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.A0551E786;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551R419;
using Allemex.Communication.Msg;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 外汇交易服务实现
    /// </summary>
    public class ForeignExChangeBllService : IForeignExChangeBllService
    {
        /// <summary>
        /// Submits the trade as A0551EA10 and returns the whole response for the caller to inspect.
        /// </summary>
        public ResponseA0551EA10 ForeignExChangeSubmitTrade(RequestA0551EA10 request)
        {
            return CommonService.Request<ResponseA0551EA10>(request, "A0551EA10");
        }
        public ResponseA0551EA14 LoadA0551EA14(RequestA0551EA14 request)
        {
            return CommonService.Request<ResponseA0551EA14>(request, "A0551EA14");
        }

        public ResponseA0551EA21 GetCurrencyPairInfo(string mnpltInd)
        {
            // Builds the same A0551EA21 request as ForwardPriceBllService.RequestCcyPairDataList
            // and HedgingEvaluationBllService.SelectA0551EA21, with MnpltInd as the only field
            // set.
            var request = new RequestA0551EA21()
            {
                MnpltInd = mnpltInd
            };
            return CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
        }


        /// <summary>
        /// 风险敞口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA09462003 RiskExposure(RequestA09462003 request)
        {
            return CommonService.Request<ResponseA09462003>(request, "A09462003");
        }

        /// <summary>
        /// Uses E0181S421, a code outside the A0551 range that most methods here send.
        /// </summary>
        public ResponseE0181S421 RefreshCurrencyBalance(RequestE0181S421 request)
        {
            return CommonService.Request<ResponseE0181S421>(request, "E0181S421");
        }
        /// <summary>
        /// 查询我的STP询价单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E513 SeachInquirySheet(RequestA0551E513 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam)
        {
            // pageParam is passed by ref, so any value Request assigns to it reaches the caller.
            // pageJump and recPerPage pass through unchanged.
            return CommonService.Request<ResponseA0551E513>(request, "A0551E513", pageJump, recPerPage, ref pageParam);
        }

        /// <summary>
        /// Makes the same A0551E512 call as ForwardSwapDeliveryService.GetInquiryInfoDetail.
        /// </summary>
        public ResponseA0551E512 GetInquirySheetDetail(RequestA0551E512 request)
        {
            return CommonService.Request<ResponseA0551E512>(request, "A0551E512");
        }

        /// <summary>
        /// Makes the same A0551E222 call as ForwardSwapDeliveryService.InquiryForwardPrice.
        /// </summary>
        public ResponseA0551E222 GetInquirySheetPrice(RequestA0551E222 request)
        {
            return CommonService.Request<ResponseA0551E222>(request, "A0551E222");
        }
        public ResponseA0551E492 DollarDiscount(RequestA0551E492 request)
        {
            return CommonService.Request<ResponseA0551E492>(request, "A0551E492");
        }
        /// <summary>
        /// Submits a price for inquiry sheet fxTnARID and returns TxnJrnlId from the response. A
        /// null response gives an empty string instead. hqinprcexeccnt defaults to empty, so
        /// callers may leave it out.
        /// </summary>
        public string SubmitPrice(string fxTnARID, string hqinprcexeccnt = "")
        {
            var result = string.Empty;
            var request = new RequestA0551E117()
            {
                HQInPrcExecCnt = hqinprcexeccnt,
                FxTnARID = fxTnARID,
                RcrdIdr = "1"
            };
            var response = CommonService.Request<ResponseA0551E117>(request, "A0551E117");
            if (response != null)
            {
                result = response.TxnJrnlId;
            }
            return result;
        }

        /// <summary>
        /// 远期报价
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551E223 ForwardInquiryPriceSubmit(RequestA0551E223 request)
        {
            return CommonService.Request<ResponseA0551E223>(request, "A0551E223");
        }

        /// <summary>
        /// 取消询价（修改询价单状态）
        /// </summary>
        /// <param name="fxTnARID"></param>
        /// <param name="frCltFxTnPcsgStCd"></param>
        /// <returns></returns>
        public string EditInquirySheet(string fxTnARID, string frCltFxTnPcsgStCd)
        {
            var result = string.Empty;
            var request = new RequestA0551E539()
            {
                FxTnARID = fxTnARID,
                FrCltFxTnPcsgStCd = frCltFxTnPcsgStCd
            };
            var response = CommonService.Request<ResponseA0551E539>(request, "A0551E539");
            // Returns PROCSTATUS as it is. Unlike SubmitPrice there is no null check, so a null
            // response throws NullReferenceException here.
            return response.PROCSTATUS;
        }

        public ResponseA0551E656 LoadA0551E656(RequestA0551E656 request)
        {
            return CommonService.Request<ResponseA0551E656>(request, "A0551E656");
        }

        public ResponseA0551R419 LoadA0551R419(RequestA0551R419 request)
        {
            return CommonService.Request<ResponseA0551R419>(request, "A0551R419");
        }

        public ResponseA0551E434 QuickPriceSkip434(RequestA0551E434 request)
        {
            return CommonService.Request<ResponseA0551E434>(request, "A0551E434");
        }
        public ResponseA0551E779 LoadA0551E779(RequestA0551E779 request)
        {
            return CommonService.Request<ResponseA0551E779>(request, "A0551E779");
        }
        public ResponseA0551E493 QueryPDCLCd(RequestA0551E493 request)
        {
            return CommonService.Request<ResponseA0551E493>(request, "A0551E493");
        }
        public string QueryValidationReport(string cstId)
        {
            // Builds an A0551E786 request from the customer id alone and returns only ValtAmt. A
            // null response throws NullReferenceException on that access.
            return CommonService.Request<ResponseA0551E786>(new RequestA0551E786
            {
                CstID = cstId
            }, "A0551E786").ValtAmt;
        }
    }
}
