/*
 * Wraps research report queries and file downloads around CommonService. List, detail and
 * update-time requests go through CommonService.Request with their message codes. Downloads build
 * a RequestP1030C009 that carries the file index number and hand it to CommonService.Download with
 * the target file. The paged SearchList, SearchDetail and DownloadReport log and rethrow
 * exceptions, while the update-time SearchList has no handler.
 */
using Velritor.Plugin.Info.Bll.Interface;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Communication.VO.P8.A0541ET49;
using Allemex.Communication.VO.P8.A0541ET50;
using Allemex.Communication.VO.P8.A0831BN19;
using Allemex.Common.Service;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Info.Bll.Service {
	public class ResearchReportBllService : IResearchReportBllService {
		///<summary>查询研究报告列表</summary>
		///<param name="request"></param>
		///<param name="page"></param>
		///<param name="pageCount"></param>
		///<param name="pageParam"></param>
		///<returns></returns>
		public List<RptPo> SearchList(RequestA0541ET49 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam) {
			// Starts as an empty list, so the caller gets an empty list rather than null when
			// Request returns null.
			List<RptPo> result = new List<RptPo>();
			try {
				ResponseA0541ET49 response = CommonService.Request<ResponseA0541ET49>(request, "A0541ET49", page, pageCount, ref pageParam);
				// Only a non-null response replaces the list, and RptGrp is returned by reference
				// as it is.
				if (response != null) result = response.RptGrp;
			}
			catch (Exception ex) {
				LogHelper.Error("ResearchReportBllService SearchList", ex);
				throw ex;
			}
			return result;
		}

		///<summary>研报页面最进更新时间</summary>
		///<param name="request"></param>
		///<returns></returns>
		public ResponseA0831BN19 SearchList(RequestA0831BN19 request) {
			return CommonService.Request<ResponseA0831BN19>(request, "A0831BN19");
		}

		///<summary>根据报告id查询报告详情</summary>
		///<param name="request"></param>
		///<returns></returns>
		public ResponseA0541ET50 SearchDetail(RequestA0541ET50 request) {
			try {
				return CommonService.Request<ResponseA0541ET50>(request, "A0541ET50");
			}
			catch (Exception ex) {
				LogHelper.Error("ResearchReportBllService SearchDetail", ex);
				throw ex;
			}
		}

		///<summary>通过报告的fileno下载报告</summary>
		///<param name="f9FileIndexNo"></param>
		///<param name="file"></param>
		public void DownloadReport(string f9FileIndexNo, string file) {
			try {
				// The file index number goes into P9BusId, and no other request field is set here.
				RequestP1030C009 request = new RequestP1030C009 { P9BusId = f9FileIndexNo };
				CommonService.Download(request, "P1030C009", file);
			}
			catch (Exception ex) {
				// Errors are logged and rethrown, so callers can tell whether the
				// download succeeded.
				LogHelper.Error("ResearchReportBllService DownloadReport", ex);
				throw ex;
			}
		}
	}
}
