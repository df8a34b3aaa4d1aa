/*
 * Implements the interbank hedging queries by sending each request to CommonService under a fixed
 * code. Where the caller supplies plain strings, the method first builds the request object and
 * sets only the fields it was given. Three calls are paged and forward the page numbers and a ref
 * pageParam. Only SeachSameBusHedgingInterbankInfo turns a null reply into an empty object.
 */
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0212D067;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0212D009;
using Allemex.Communication.VO.P8.A0541C159;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Communication.VO.P8.A0541K640;
using Allemex.Communication.VO.P8.A0541K642;

namespace Velritor.Plugin.Rate.Bll.Service
{
	public class RateHedgingQueryInterbankBllService : IRateHedgingQueryInterbankBllService
	{
        /// <summary>
        /// 同业对冲交易查询 加载所有同名同业订单 明细表
        /// </summary>
        public ResponseA0541K640 SeachSameBusHedgingInterbankInfo(RequestA0541K640 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
		{
			ResponseA0541K640 response = CommonService.Request<ResponseA0541K640>(request, "A0541K640", CurrentPageSize, perPageSize, ref pageParam);

			if(response != null)
			{
				return response;
			}
			else
			{
				return new ResponseA0541K640();
			}
		}

		/// <summary>
		/// 债券代码条目信息
		/// </summary>
		public ResponseA0541C159 GetBondCodeItemsInfo(string bondCd,int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
		{
			// Only BondCd is set; every other field of the request keeps its default.
			RequestA0541C159 request =new RequestA0541C159()
			{
				 BondCd=bondCd
			};
			// The paged reply goes back as received, so a null reply reaches the caller as null.
			ResponseA0541C159 response = CommonService.Request<ResponseA0541C159>(request, "A0541C159", CurrentPageSize, perPageSize, ref pageParam);

			return response;

			
		}

		/// <summary>
		/// 获得债券明细信息
		/// </summary>
		public ResponseA0541K642 GetBondCodeDetailsInfo(string bondCd, string mktCd, string fnMkImtECD)
		{

			// The three strings are copied into the request as given, with no null or blank check.
			RequestA0541K642 request=new  RequestA0541K642()
			{
				  BondCd=bondCd,
                   MktCd=mktCd,
                     FnMkImtECD=fnMkImtECD
			};
			ResponseA0541K642 response = CommonService.Request<ResponseA0541K642>(request, "A0541K642");
			return response;
		}


		/// <summary>
		/// 增加 或者 删除债券操作
		/// </summary>
		public ResponseA0541K641 AddOrDeleteBondInfo(RequestA0541K641 request)
		{
			ResponseA0541K641 response = CommonService.Request<ResponseA0541K641>(request, "A0541K641");

			return response;
			
		}

        /// <summary>
        /// 企业客户订单 查询 
        /// </summary>
        public ResponseA0212D009 SeachEnterPriseHedgingInterbankInfo(string cstID, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
		{
			// Only CstID is set on the request before the paged call.
			RequestA0212D009 request =new RequestA0212D009()
			{
				 CstID=cstID
			};
			ResponseA0212D009 response = CommonService.Request<ResponseA0212D009>(request, "A0212D009", CurrentPageSize, perPageSize, ref pageParam);
			return response;
		}

        /// <summary>
        /// 请求保函额度明细
        /// </summary>
        public ResponseA0212D067 GetLoanDetailsInfo(string ctrId)
		{
			// The ctrId string becomes the request's CtrID, and the reply is returned unchanged.
			RequestA0212D067 request =new RequestA0212D067()
			{
				 CtrID=ctrId
			};
			ResponseA0212D067 response = CommonService.Request<ResponseA0212D067>(request, "A0212D067");

			return response;
		}
	}
}
