/*
 * Sends requests that create rate trades. An A0551R401 request is first copied with every
 * draw-side field exchanged for its pay-side counterpart, then sent. An A0541K635 request is
 * passed through unchanged.
 */
using Allemex.Communication.VO.P8.A0541K635;
using Allemex.Communication.VO.P8.A0551R401;
using Allemex.Common.Service;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Rate.Bll.Service
{
    public class RateCreatNewRateTradeBllService:IRateCreatNewRateTradeBllService
    {
        public ResponseA0551R401 CreatNewRateTrade(RequestA0551R401 request)
        {
            return CommonService.Request<ResponseA0551R401>(ConvertRequestA0551R401(request), "A0551R401");
        }
        //创建新的利率交易，利率RequestA0551R401报文的定盘收碎与支碎属性调换。
        private RequestA0551R401 ConvertRequestA0551R401(RequestA0551R401 SourceRequest)
        {
            // Mapper.Map builds a new request from the source, so the exchanges below leave the
            // caller's object as it was; fields not reassigned keep the source's values.
            RequestA0551R401 NewRequeat = Mapper.Map<RequestA0551R401, RequestA0551R401>(SourceRequest);
            // Each pair reads both values from SourceRequest rather than from NewRequeat. If the
            // second line of a pair read NewRequeat, it would pick up the value just written, and
            // both sides would end up with the pay-side value.
            NewRequeat.DrwSdAcMns = SourceRequest.PySdAcMns;
            NewRequeat.PySdAcMns = SourceRequest.DrwSdAcMns;
            NewRequeat.DrwSdFixIR = SourceRequest.PySdFixIR;
            NewRequeat.PySdFixIR = SourceRequest.DrwSdFixIR;
            NewRequeat.DrwSdFtIRFctrCeft = SourceRequest.PySdFtIRFctrCeft;
            NewRequeat.PySdFtIRFctrCeft = SourceRequest.DrwSdFtIRFctrCeft;
            NewRequeat.DrwSdFtIRNm = SourceRequest.PySdFtIRNm;
            NewRequeat.PySdFtIRNm = SourceRequest.DrwSdFtIRNm;
            NewRequeat.DrwSdIntArDyExDyAdjIn = SourceRequest.PySdIntArDyExDyAdjIn;
            NewRequeat.PySdIntArDyExDyAdjIn = SourceRequest.DrwSdIntArDyExDyAdjIn;
            NewRequeat.DrwSdIntArRlCd = SourceRequest.PySdIntArRlCd;
            NewRequeat.PySdIntArRlCd = SourceRequest.DrwSdIntArRlCd;
            NewRequeat.DrwSdIntClMtdCd = SourceRequest.PySdIntClMtdCd;
            NewRequeat.PySdIntClMtdCd = SourceRequest.DrwSdIntClMtdCd;
            NewRequeat.DrwSdIntPyFrqCd = SourceRequest.PySdIntPyFrqCd;
            NewRequeat.PySdIntPyFrqCd = SourceRequest.DrwSdIntPyFrqCd;
            NewRequeat.DrwSdIntRtTpCd = SourceRequest.PySdIntRtTpCd;
            NewRequeat.PySdIntRtTpCd = SourceRequest.DrwSdIntRtTpCd;
            NewRequeat.DrwSdPyHolRlCd = SourceRequest.PySdPyHolRlCd;
            NewRequeat.PySdPyHolRlCd = SourceRequest.DrwSdPyHolRlCd;
            NewRequeat.DrwSdRsetDlayDys = SourceRequest.PySdRsetDlayDys;
            NewRequeat.PySdRsetDlayDys = SourceRequest.DrwSdRsetDlayDys;
            NewRequeat.DrwSdRsetDrcCd = SourceRequest.PySdRsetDrcCd;
            NewRequeat.PySdRsetDrcCd = SourceRequest.DrwSdRsetDrcCd;
            NewRequeat.DrwSdRsetFrqCd = SourceRequest.PySdRsetFrqCd;
            NewRequeat.PySdRsetFrqCd = SourceRequest.DrwSdRsetFrqCd;
            return NewRequeat;
        }
        /// <summary>
        /// An overload selected by request type; no sides are exchanged here.
        /// </summary>
        public ResponseA0541K635 CreatNewRateTrade(RequestA0541K635 request)
        {
            return CommonService.Request<ResponseA0541K635>(request, "A0541K635");
        }
    }
}
