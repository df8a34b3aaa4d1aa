/*
 * Declares the six interbank hedging queries implemented by RateHedgingQueryInterbankBllService.
 * Three are paged and share a ref pageParam. Four take plain strings instead of request objects,
 * which leaves building the request to the implementation.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0212D067;
using Allemex.Communication.VO.P8.A0212D009;
using Allemex.Communication.VO.P8.A0541C159;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Communication.VO.P8.A0541K640;
using Allemex.Communication.VO.P8.A0541K642;

namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// In the implementation, only SeachSameBusHedgingInterbankInfo replaces a null reply with an
    /// empty object; the other five return replies as received.
    /// </summary>
    public interface IRateHedgingQueryInterbankBllService
	{
	
		/// <summary>
		/// 同业对冲交易查询 加载所有同名同业订单 明细表
		/// </summary>
		ResponseA0541K640 SeachSameBusHedgingInterbankInfo(RequestA0541K640 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

		/// <summary>
		/// 债券代码条目信息
		/// </summary>
		ResponseA0541C159 GetBondCodeItemsInfo(string bondCd,int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

		/// <summary>
		/// 获得债券明细信息
		/// </summary>
		ResponseA0541K642 GetBondCodeDetailsInfo(string bondCd, string mktCd, string fnMkImtECD);


		/// <summary>
		/// 增加 或者 删除债券操作
		/// </summary>
		ResponseA0541K641 AddOrDeleteBondInfo(RequestA0541K641 request);

		/// <summary>
		/// 企业客户订单 查询 
		/// </summary>
		ResponseA0212D009 SeachEnterPriseHedgingInterbankInfo(string cstID, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);

		/// <summary>
		/// 请求保函额度明细
		/// </summary>
		ResponseA0212D067 GetLoanDetailsInfo(string ctrId);

	}

}
