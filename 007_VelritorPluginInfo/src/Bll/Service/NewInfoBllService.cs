/*
 * Forwards news queries to CommonService.Request, tagging each with its own message code string
 * and passing the paging values and the ref paging parameter through unchanged, and forwards URL
 * fetches to CommonService.RequestUrl. Both SearchDetail overloads log an exception under a
 * method-specific message and then rethrow it, while RequestUrl has no handler, so its exceptions
 * pass up unlogged.
 */
using Velritor.Plugin.Info.Bll.Interface;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0591U301;
using Allemex.Communication.VO.P8.A0591U308;
using Allemex.Common.Service;
using Allemex.Core.Logger;
using System;

namespace Velritor.Plugin.Info.Bll.Service {
	public class NewInfoBllService : INewInfoBllService {
		public ResponseA0591U301 SearchDetail(RequestA0591U301 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam) {
			try {
				// pageParam is passed by ref, so any value CommonService.Request assigns to it
				// reaches the caller's variable.
				return CommonService.Request<ResponseA0591U301>(request, "A0591U301", page, pageCount, ref pageParam);
			}
			catch (Exception e) {
				LogHelper.Error("NewInfoBllService ResponseA0591U301 SearchDetail", e);
				throw e;
			}
		}

		///<summary>消息动态新闻</summary>
		///<param name="request"></param>
		///<param name="page"></param>
		///<param name="pageCount"></param>
		///<param name="pageParam"></param>
		///<returns></returns>
		public ResponseA0591U308 SearchDetail(RequestA0591U308 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam) {
			try {
				return CommonService.Request<ResponseA0591U308>(request, "A0591U308", page, pageCount, ref pageParam);
			}
			catch (Exception e) {
				LogHelper.Error("NewInfoBllService ResponseA0591U308 SearchDetail", e);
				throw e;
			}
		}
		public string RequestUrl(string url) {
			return CommonService.RequestUrl(url);
		}
	}
}
