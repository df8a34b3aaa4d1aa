/*
 * Serves price reminders, forward terms, delivery-date points, historical prices and forward-quote
 * coefficients by sending each request through CommonService.Request under its own transaction
 * code. Every method checks the response for null. Each then returns either the whole response or,
 * for the reminder list, only TransactionlistGroup. A null response therefore reaches the caller
 * as null instead of an exception. The class holds no fields, and RequestCcyPairDataList is the
 * only method that builds its request itself.
 */
using System.Collections.Generic;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551Z001;
using Allemex.Communication.VO.P8.A0551Z002;
using Allemex.Communication.VO.P8.A0551Z020;
using Allemex.Communication.VO.P8.A0551Z025;
using Allemex.Communication.VO.P8.A0551Z027;
using Allemex.Communication.VO.P8.A0551PF15;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    public class ForwardPriceBllService : IForwardPriceBllService
    {
        /// <summary>
        /// 执行用户查看交易价格提醒列表请求动作
        /// </summary>
        /// <param name="request">RequestA0551Z025</param>
        /// <returns>交易提醒列表</returns>
        public List<CustPriceReminderInfo> RequestCustPriceReminderList(RequestA0551Z025 request)
        {
            // Only TransactionlistGroup is handed back, so callers never see the other fields of
            // ResponseA0551Z025.
            var response = CommonService.Request<ResponseA0551Z025>(request, "A0551Z025");
            if (response != null)
            {
                return response.TransactionlistGroup;
            }
            return null;
        }
        /// <summary>
        /// 执行用户对交易价格进行提醒设置动作
        /// </summary>
        /// <param name="request">A0551Z020</param>
        /// <returns>交易提醒设置判断</returns>
        public ResponseA0551Z020 SaveCustPriceReminderList(RequestA0551Z020 request)
        {
            // Returns the whole A0551Z020 response so the caller can read whatever result fields
            // it carries. A null from Request comes back as null.
            var response = CommonService.Request<ResponseA0551Z020>(request, "A0551Z020");
            if (response != null)
            {
                return response;
            }
            return null;
        }
        /// <summary>
        /// 根据币对信息，请求期限信息
        /// </summary>
        /// <param name="request">RequestA0551Z001</param>
        /// <returns>期限信息</returns>
        public ResponseA0551Z001 RequestCustomTermList(RequestA0551Z001 request)
        {
            // Callers supply the currency-pair fields in the request, and the method adds nothing
            // to it.
            var response = CommonService.Request<ResponseA0551Z001>(request, "A0551Z001");
            if (response != null)
            {
                return response;
            }
            return null;
        }
        /// <summary>
        /// 执行用户查询远端交割日日均点子列表
        /// </summary>
        /// <param name="request">远端交割日日均点子响应VO</param>
        /// <returns>远端交割日日均点子列表</returns>
        public ResponseA0551Z002 RequestRemoteDeliveryDateList(RequestA0551Z002 request)
        {
            var response = CommonService.Request<ResponseA0551Z002>(request, "A0551Z002");
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// 执行用户查看历史数据交易价格请求动作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551PF15 RequestRemotePriceDataList(RequestA0551PF15 request)
        {
            var response = CommonService.Request<ResponseA0551PF15>(request, "A0551PF15");
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// 执行用户查看货币对远期报价系数值请求动作
        /// </summary>
        /// <param name="mnpltInd">交易模式码型</param>
        /// <returns>货币对系数列表</returns>
        public ResponseA0551EA21 RequestCcyPairDataList(string mnpltInd)
        {
            // Same request as ForeignExChangeBllService.GetCurrencyPairInfo and
            // HedgingEvaluationBllService.SelectA0551EA21: all three send MnpltInd alone. Changing
            // the request here leaves the other two as they are.
            var request = new RequestA0551EA21()
            {
                MnpltInd = mnpltInd
            };
            var response = CommonService.Request<ResponseA0551EA21>(request, "A0551EA21");
            if (response != null)
            {
                return response;
            }
            return null;
        }

        /// <summary>
        /// 执行用户查看远期报价系数列表请求动作
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z027 RequestExDatList(RequestA0551Z027 request)
        {
            // Sends the caller's request unchanged as A0551Z027. It returns null only when Request
            // itself returns null.
            var response = CommonService.Request<ResponseA0551Z027>(request, "A0551Z027");
            if (response != null)
            {
                return response;
            }
            return null;
        }
    }
}
