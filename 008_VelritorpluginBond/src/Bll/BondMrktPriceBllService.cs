/*
 * Wraps the market-price queries to the back end. Each method fills one request object, passes it
 * to CommonService.Request with its request-type name, and unwraps the typed response. The paged
 * calls take the caller's page arguments and hand pageParam through by reference, so the paging
 * data that comes back lands in the caller's object. A null response gives a null list rather than
 * an empty one, so callers must check for null.
 */
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541C009;
using Allemex.Communication.VO.P8.A0541G052;
using Allemex.Communication.VO.P8.A0541G053;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll
{
    public class BondMrktPriceBllService : IBondMrktPriceBllService
    {
        #region A0541G052查询提供市场做市商境内外做市商询价信息 债券市场价格
        /// <summary>
        /// A0541G052查询提供市场做市商境内外做市商询价信息 债券市场价格
        /// </summary>
        /// <param name="fnMkImtECD"></param>
        /// <param name="currentPageSize"></param>
        /// <param name="perPageSize"></param>
        /// <param name="pageParam"></param>
        /// <returns></returns>
        public List<MtmkOfrRltmInfGrpVO> BondMrkPriceInfoGrp(string fnMkImtECD, int currentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {
            RequestA0541G052 request = new RequestA0541G052();
            request.FnMkImtECD = fnMkImtECD;
            // The enum value's name is the request-type key, and pageParam goes by ref so the
            // paging data returned with this page replaces the caller's.
            var responseGroup = CommonService.Request<ResponseA0541G052>(request, RequestType.A0541G052.ToString(), currentPageSize, perPageSize, ref pageParam);
            List<MtmkOfrRltmInfGrpVO> responseList = null;
            if (responseGroup != null)
            {
                // The group list of the response is returned as it is; when there is no response
                // the result stays null.
                responseList = responseGroup.MTMKOFRRLTMINFGRP;
            }
            return responseList;
        }

        /// <summary>
        /// A0541G053 债券市场价格明细查询
        /// </summary>
        /// <param name="insnRcrdID"></param>
        /// <returns></returns>
        public ResponseA0541G053 BondMrkPriceDetailInfo(string insnRcrdID)
        {
            // Unpaged call that sends only the record ID and returns the whole response object,
            // null included.
            return CommonService.Request<ResponseA0541G053>(
                 new RequestA0541G053()
                {
                    InsnRcrdID = insnRcrdID,

                }, RequestType.A0541G053.ToString()
                 );
        }

        #endregion

        #region 根据债券查询债券信息列表
        /// <summary>
        /// 根据债券查询债券信息列表
        /// </summary>
        /// <param name="code">债券代码</param>
        /// <returns></returns>
        public List<BondInfoGroupVo> SerachMrkPrcBondInfoByCode(string code)
        {
            // A fresh pageParam is created here and then dropped, so no paging state from this
            // lookup reaches the caller; the call always asks with page arguments 1 and 30.
            ResponseMsgBodyComb pageParam = new ResponseMsgBodyComb();
            int currentPageSize = 1;
            int perPageSize = 30;
            RequestA0541C009 request = new RequestA0541C009();
            request.BondCd = code;
            // The enquiry flag is fixed for this lookup rather than taken from the caller.
            request.EnqrInd = "1";
            var groupResponse = CommonService.Request<ResponseA0541C009>(request, RequestType.A0541C009.ToString(),
                currentPageSize, perPageSize, ref pageParam);
            return groupResponse == null ? null : groupResponse.BONDINFOGROUP;
        }
        #endregion
    }
}
