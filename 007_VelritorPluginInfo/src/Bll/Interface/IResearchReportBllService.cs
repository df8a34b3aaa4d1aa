using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET49;
using Allemex.Communication.VO.P8.A0541ET50;
using Allemex.Communication.VO.P8.A0831BN19;
using System.Collections.Generic;

namespace Velritor.Plugin.Info.Bll.Interface {
	///<summary>研究报告的业务类</summary>
	public interface IResearchReportBllService {
		///<summary>查询研究报告列表</summary>
		///<param name="request"></param>
		///<param name="page"></param>
		///<param name="pageCount"></param>
		///<param name="pageParam"></param>
		///<returns></returns>
		List<RptPo> SearchList(RequestA0541ET49 request, int page, int pageCount, ref ResponseMsgBodyComb pageParam);
		///<summary>根据报告id查询报告详情</summary>
		///<param name="request"></param>
		///<returns></returns>
		ResponseA0541ET50 SearchDetail(RequestA0541ET50 request);
		///<summary>通过报告的fileno下载报告</summary>
		///<param name="f9FileIndexNo"></param>
		///<param name="file"></param>
		void DownloadReport(string f9FileIndexNo, string file);
		///<summary>研报页面最进更新时间</summary>
		///<param name="request"></param>
		///<returns></returns>
		ResponseA0831BN19 SearchList(RequestA0831BN19 request);
	}
}
