/*
 * Serves entrustment queries through CommonService under fixed transaction codes: a paged list
 * search, a single entrustment lookup and a report download. The paged search forwards the page
 * numbers and the ref pageParam, and it turns a null reply into an empty object.
 * GetEntrustmentInfo passes a non-null A0551R015 reply through a private converter. That converter
 * exchanges each DrwSd field with its PySd counterpart, the same thirteen pairs that
 * AccountInquireBllService swaps for A0551R412 replies. DownloadReport logs a download failure
 * before rethrowing it.
 */
using Allemex.Communication.Msg;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R405;
using System;
using Allemex.Core.Logger;
using Allemex.Communication.VO.P1.P1030C009;
using Allemex.Core.Extension;
namespace Velritor.Plugin.Rate.Bll.Service
{
    /// <summary>
    /// 客户委托查询
    /// </summary>
    public class CustomerEntrustedQueryBllService : ICustomerEntrustedQueryBllService
    {
        /// <summary>
        /// 查询客户委托列表
        /// </summary>
        public ResponseA0551R405 SeachEntrusteInfo(RequestA0551R405 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam)
        {

            // pageParam is passed by ref, so any page data CommonService assigns to it reaches the
            // caller.
            ResponseA0551R405 response = CommonService.Request<ResponseA0551R405>(request, "A0551R405", CurrentPageSize, perPageSize, ref pageParam);

			if (response != null)
			{
                return response;
			}
			else
			{
                return new ResponseA0551R405();
			}
		}

		/// <summary>
		/// 获得委托文件
		/// </summary>
		public void DownloadReport(string f9FileIndexNo, string file)
		{
			// Failures are logged and rethrown, so the caller can tell the file is missing.
			try
			{
				// The file index number is sent as P9BusId, and file is handed to
				// CommonService.Download unchanged.
				RequestP1030C009 request = new RequestP1030C009()
				{
					P9BusId = f9FileIndexNo
				};
                CommonService.Download(request, "P1030C009", file);

            }
			catch (Exception ex)
			{
				// Entries from here are logged under the label text "AccountInquireService
				// DownloadReport", so search the log for that label.
				LogHelper.Error("AccountInquireService DownloadReport",ex);
				// The caller receives the same exception object that was just logged.
				throw ex;
			}
			
			
		}

		public ResponseA0551R015 GetEntrustmentInfo(RequestA0551R015 request)
		{
			var response = CommonService.Request<ResponseA0551R015>(request, "A0551R015");
			if (response != null)
			{
				// Only a non-null reply is converted; this ConvertRequestA0551R412 overload takes
				// and returns ResponseA0551R015.
				return ConvertRequestA0551R412(response);
			}
			else
			{
				return new ResponseA0551R015();
			}
		}

		/// <summary>
		/// 设置交易详细信息（相反就是）
		/// </summary>
		private ResponseA0551R015 ConvertRequestA0551R412(ResponseA0551R015 SourceRequest)
		{
			ResponseA0551R015 destinationRequest = new ResponseA0551R015();
			destinationRequest = Allemex.Core.Extension.Mapper.Map<ResponseA0551R015, ResponseA0551R015>(SourceRequest);
			// Each of the thirteen pairs reads both values from SourceRequest. For example,
			// PySdRsetDlayDys "2" and DrwSdRsetDlayDys "0" come out as DrwSdRsetDlayDys "2" and
			// PySdRsetDlayDys "0". Fields outside these pairs keep what Map assigned.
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
	}
}
