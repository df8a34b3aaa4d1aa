/*
 * Forwards derived-trade account queries, file-id requests, detail lookups and report downloads to
 * CommonService, and tags each call with its own transaction code string such as "A0551R421". The
 * two paged searches pass the page numbers and the ref pageParam straight through. They turn a
 * null reply into an empty response object. The GetFileId overloads return whatever CommonService
 * gives back, null included. The A0551R412 detail lookup is the only method that reshapes data: it
 * runs the reply through ConvertRequestA0551R412, which exchanges each DrwSd field with its PySd
 * counterpart. No state is kept between calls.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K149;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541K185;
using Allemex.Communication.VO.P8.A0541K133;
using Allemex.Communication.VO.P8.A0541K653;
using Allemex.Communication.VO.P8.A0551R412;
using Allemex.Communication.VO.P8.A0551R420;
using Allemex.Core;
using Allemex.Communication.VO.P8.A0551R421;
using Allemex.Communication.VO.P8.A0551R423;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P1.P1030C009;

namespace Velritor.Plugin.Rate.Bll.Service
{
	public class AccountInquireBllService : IAccountInquireBllService
	{
		/// <summary>
		/// 衍生交易账户查询信息（已完成）
		/// </summary>
		public ResponseA0551R421 SeachAccountInfo(RequestA0551R421 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
		{

			// pageParam is passed by ref, so whatever CommonService assigns to it reaches the
			// caller's variable; CurrentPageSize and perPageSize are forwarded unchecked.
			ResponseA0551R421 response = CommonService.Request<ResponseA0551R421>(request, "A0551R421", CurrentPageSize, perPageSize, ref pageParam);
			
			// A null reply becomes an empty ResponseA0551R421, so callers can read it without a
			// null check.
			if (response != null)
			{
				return response;
			}
			else
			{
				return new ResponseA0551R421();
			}
		}

		/// <summary>
		/// 关联交易查询信息（已完成）
		/// </summary>
		public ResponseA0541K149 SeachSameBusAccountInfo(RequestA0541K149 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
		{

			ResponseA0541K149 response = CommonService.Request<ResponseA0541K149>(request, "A0541K149", CurrentPageSize, perPageSize, ref pageParam);

			if (response != null)
			{
				return response;
			}
			else
			{
				return new ResponseA0541K149();
			}
		}

		/// <summary>
		/// 衍生交易账户下载功能
		/// </summary>
		public ResponseA0551R420 GetFileId(RequestA0551R420 request)
		{
			// Unlike the paged searches, there is no null check here, so a null reply from
			// CommonService reaches the caller as null; the other three GetFileId overloads behave
			// the same way.
			ResponseA0551R420 response = CommonService.Request<ResponseA0551R420>(request, "A0551R420");
			
			return response;
		}

		/// <summary>
		/// 关联交易账户下载功能
		/// </summary>
		public ResponseA0541K185 GetFileId(RequestA0541K185 request)
		{
			ResponseA0541K185 response = CommonService.Request<ResponseA0541K185>(request, "A0541K185");

			return response;
		}

		/// <summary>
		/// 衍生交易账户下载功能（关联交易）
		/// </summary>
		public ResponseA0541K653 GetFileId(RequestA0541K653 request)
		{
			ResponseA0541K653 response = CommonService.Request<ResponseA0541K653>(request, "A0541K653");

			return response;
		}

		/// <summary>
		/// 衍生交易账户下载功能
		/// </summary>
		public ResponseA0551R423 GetFileId(RequestA0551R423 request)
		{
			ResponseA0551R423 response = CommonService.Request<ResponseA0551R423>(request, "A0551R423");

			return response;
		}

		/// <summary>
		/// 查询某笔衍生交易详细信息
		/// </summary>
		public ResponseA0551R412 GetAccountInfo(RequestA0551R412 request)
		{
			// Only a non-null reply goes through ConvertRequestA0551R412; a null one yields an
			// empty object, which is never swapped.
			ResponseA0551R412 response = CommonService.Request<ResponseA0551R412>(request, "A0551R412");
			if (response != null)
			{
				return  ConvertRequestA0551R412(response);
			}
			else
			{
				return new ResponseA0551R412();
			}
		}

		/// <summary>
		/// 设置交易详细信息（相反就是）
		/// </summary>
		private ResponseA0551R412 ConvertRequestA0551R412(ResponseA0551R412 SourceRequest)
		{
			ResponseA0551R412 destinationRequest = new ResponseA0551R412();
			// Fields not touched by the swaps below keep whatever value Map assigned.
			destinationRequest = Allemex.Core.Extension.Mapper.Map<ResponseA0551R412, ResponseA0551R412>(SourceRequest);
			// Thirteen DrwSd/PySd pairs are exchanged, and each one reads both values from
			// SourceRequest. Example: a source with PySdFixIR "2.5" and DrwSdFixIR "3.0" comes out
			// with DrwSdFixIR "2.5" and PySdFixIR "3.0". A new Drw/Py field pair on the response
			// type needs its own pair of lines here, or it keeps its mapped, unswapped value.
			destinationRequest.DrwSdAcMns = SourceRequest.PySdAcMns;
			destinationRequest.PySdAcMns = SourceRequest.DrwSdAcMns;
			destinationRequest.DrwSdFixIR = SourceRequest.PySdFixIR;
			destinationRequest.PySdFixIR = SourceRequest.DrwSdFixIR;
			destinationRequest.DrwSdFtIRFctrCeft = SourceRequest.PySdFtIRFctrCeft;
			destinationRequest.PySdFtIRFctrCeft = SourceRequest.DrwSdFtIRFctrCeft;
			destinationRequest.DrwSdFtIRNm = SourceRequest.PySdFtIRNm;
			destinationRequest.PySdFtIRNm = SourceRequest.DrwSdFtIRNm;
			destinationRequest.DrwSdIntArDyExDyAdjIn = SourceRequest.PySdIntArDyExDyAdjIn;
			destinationRequest.PySdIntArDyExDyAdjIn = SourceRequest.DrwSdIntArDyExDyAdjIn;
			destinationRequest.DrwSdIntArRlCd = SourceRequest.PySdIntArRlCd;
			destinationRequest.PySdIntArRlCd = SourceRequest.DrwSdIntArRlCd;
			destinationRequest.DrwSdIntClMtdCd = SourceRequest.PySdIntClMtdCd;
			destinationRequest.PySdIntClMtdCd = SourceRequest.DrwSdIntClMtdCd;
			destinationRequest.DrwSdIntPyFrqCd = SourceRequest.PySdIntPyFrqCd;
			destinationRequest.PySdIntPyFrqCd = SourceRequest.DrwSdIntPyFrqCd;
			destinationRequest.DrwSdIntRtTpCd = SourceRequest.PySdIntRtTpCd;
			destinationRequest.PySdIntRtTpCd = SourceRequest.DrwSdIntRtTpCd;
			destinationRequest.DrwSdPyHolRlCd = SourceRequest.PySdPyHolRlCd;
			destinationRequest.PySdPyHolRlCd = SourceRequest.DrwSdPyHolRlCd;
			destinationRequest.DrwSdRsetDlayDys = SourceRequest.PySdRsetDlayDys;
			destinationRequest.PySdRsetDlayDys = SourceRequest.DrwSdRsetDlayDys;
			destinationRequest.DrwSdRsetDrcCd = SourceRequest.PySdRsetDrcCd;
			destinationRequest.PySdRsetDrcCd = SourceRequest.DrwSdRsetDrcCd;
			destinationRequest.DrwSdRsetFrqCd = SourceRequest.PySdRsetFrqCd;
			destinationRequest.PySdRsetFrqCd = SourceRequest.DrwSdRsetFrqCd;
			return destinationRequest;

		}

		/// <summary>
		/// 查询某笔衍生交易详细信息（关联交易）
		/// </summary>
		public ResponseA0541K133 GetAccountInfo(RequestA0541K133 request)
		{
			// Unlike the A0551R412 overload, this reply is returned as received, with no side
			// swap; a null reply still becomes an empty object.
			ResponseA0541K133 response = CommonService.Request<ResponseA0541K133>(request, "A0541K133");
			if (response != null)
			{
				return response;
			}
			else
			{
				return new ResponseA0541K133();
			}
		}



		/// <summary>
		/// 下载功能
		/// </summary>
		public void DownloadReport(string f9FileIndexNo,string file)
		{

			// The file index number travels as P9BusId in a P1030C009 request, and the file
			// argument goes to CommonService.Download unchanged.
			RequestP1030C009 request = new RequestP1030C009()
			{
				P9BusId = f9FileIndexNo
			};

			 // Nothing is caught here, so any exception from the download reaches the caller
			 // directly.
			 CommonService.Download(request, "P1030C009", file);
		}
    }
}
