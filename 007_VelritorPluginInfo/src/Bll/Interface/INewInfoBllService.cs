using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0591U301;
using Allemex.Communication.VO.P8.A0591U308;

namespace Velritor.Plugin.Info.Bll.Interface {
	///<summary>新闻资讯的业务类</summary>
	public interface INewInfoBllService {
		///<summary>新闻资讯的V3首页查询</summary>
		///<param name="request"></param>
		///<param name="pageJump"></param>
		///<param name="recPerPage"></param>
		///<param name="pageParam"></param>
		///<returns></returns>
		ResponseA0591U301 SearchDetail(RequestA0591U301 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

		///<summary>消息动态新闻</summary>
		///<param name="request"></param>
		///<param name="pageJump"></param>
		///<param name="recPerPage"></param>
		///<param name="pageParam"></param>
		///<returns></returns>
		ResponseA0591U308 SearchDetail(RequestA0591U308 request, int pageJump, int recPerPage, ref ResponseMsgBodyComb pageParam);

		///<summary>根据url地址请求消息列表</summary>
		///<param name="url"></param>
		///<returns></returns>
		string RequestUrl(string url);
	}
}
