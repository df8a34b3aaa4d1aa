/*
 * Wraps the cash-flow and smart-advisory back-end calls for the UI layer. Each public method
 * either builds a request or forwards the caller's request to a service object, then returns the
 * response. Every method catches any exception, reports it through ExManager.ProcessException with
 * a message, and returns null instead of throwing, so callers must treat null as "failed or
 * nothing returned". Two methods fill the customer ID from the current company in Environments
 * before sending. The service objects are created with the CashFlowBiz and reused, except for the
 * currency query, which creates its own service per call.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z001;
using Allemex.Communication.VO.P8.A0551Z003;
using Allemex.Communication.VO.P8.A0551Z004;
using Allemex.Communication.VO.P8.A0551Z005;
using Allemex.Communication.VO.P8.A0551Z006;
using Allemex.Communication.VO.P8.A0551Z009;
using Allemex.Communication.VO.P8.A0052IQ01;
using Allemex.Communication.VO.P8.A0052IQ02;
using Allemex.Core.Ex;
using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll
{
    /// <summary>
    /// 现金流类
    /// </summary>
    public class CashFlowBiz
    {
        /// <summary>
        /// Both service fields are built when a CashFlowBiz is constructed and kept for its
        /// lifetime. Every method except GetCashFlowCcyPair goes through one of them.
        /// </summary>
        private ICashFlowBllService cashFlowBllService = new CashFlowBllService();
        /// <summary>
        /// Only GetCustomTermCashFlow uses this field.
        /// </summary>
        private IForwardPriceBllService forwardPriceBllService = new ForwardPriceBllService();

        /// <summary>
        /// 查询智能投顾币种信息
        /// </summary>
        /// <returns></returns>
        public ResponseA0551EA21 GetCashFlowCcyPair()
        {
            try
            {
                // MnpltInd is fixed to "3" for this query, and no customer ID is set on the
                // request.
                RequestA0551EA21 request = new RequestA0551EA21()
                {
                    MnpltInd = "3"
                };
                // Creates a new ForeginInvestReportBllService rather than using the
                // cashFlowBllService field. Its QueryIvsCnsltCcy sends the same transaction code,
                // A0551EA21, as CashFlowBllService.QueryCurrency.
                return new ForeginInvestReportBllService().QueryIvsCnsltCcy(request);
            }
            catch (Exception ex)
            {
                // After the exception is reported, control falls through to return null, so the
                // caller gets null rather than an exception.
                ExManager.ProcessException(ex, "查询智能投顾币种信息失败", new ExceptonMessageWindow());
            }
            return null;
        }

        /// <summary>
        /// 查询现金流录入数据
        /// </summary>
        /// <param name="intlgIvsCnsltRptID"></param>
        /// <param name="rcrdIdr"></param>
        /// <returns></returns>
        public ResponseA0551Z009 QueryInvestmentInfo(string intlgIvsCnsltRptID, string rcrdIdr)
        {
            try
            {
                // The customer ID comes from Environments.Instance.CurCompany, not from a
                // parameter. The report ID and record identifier are passed on unchanged.
                RequestA0551Z009 request = new RequestA0551Z009()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    IntlgIvsCnsltRptID = intlgIvsCnsltRptID,
                    RcrdIdr = rcrdIdr
                };

                return cashFlowBllService.InvestmentInfoQuery(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询现金流录入数据失败", new ExceptonMessageWindow());
            }
            return null;
        }

        /// <summary>
        /// 客户智能投顾信息录入
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z004 InvestmentInfoInput(RequestA0551Z004 request)
        {
            try
            {
                // The caller's request is forwarded as built. Unlike QueryInvestmentInfo, no
                // customer ID is filled in here.
                return cashFlowBllService.InvestmentInfoInput(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户智能投顾信息录入失败", new ExceptonMessageWindow());
            }
            return null;
        }

        /// <summary>
        /// 客户本行历史交易查询
        /// </summary>
        /// <returns></returns>
        public ResponseA0551Z005 QueryTeltevanDb()
        {
            try
            {
                // Only the customer ID is set, taken from the current company, so the query
                // carries no other filter.
                RequestA0551Z005 request = new RequestA0551Z005()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                };

                return cashFlowBllService.QueryTeltevanUnExchangeDb(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "客户本行历史交易查询失败", new ExceptonMessageWindow());
            }
            return null;
        }

        /// <summary>
        /// 自定义期限查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<DeadLineInfo> GetCustomTermCashFlow(RequestA0551Z001 request)
        {
            try
            {
                // Unlike the other methods, this one unwraps the response and returns its
                // TransactionlistGroup. It returns null when the service returns null, when it
                // throws, or when the list itself is null, so callers cannot tell these cases
                // apart.
                ResponseA0551Z001 response = forwardPriceBllService.RequestCustomTermList(request);
                if (response != null)
                {
                    return response.TransactionlistGroup;
                }
            }
            catch (Exception ex)
            {
                // From here on, the methods pass true to ProcessException instead of an
                // ExceptonMessageWindow.
                ExManager.ProcessException(ex, "自定义期限请求失败！", true);
            }
            return null;
        }

        /// <summary>
        /// 智能投顾问卷查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0052IQ01 GetCustomSurvery(RequestA0052IQ01 request)
        {
            try
            {
                return cashFlowBllService.CustomerSurveyQuery(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询智能投顾问卷信息失败！", true);
            }
            return null;
        }

        /// <summary>
        /// 智能投顾问卷维护
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0052IQ02 SetCustomSurvery(RequestA0052IQ02 request)
        {
            try
            {
                return cashFlowBllService.CustomerSurvey(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "维护智能投顾问卷信息失败！", true);
            }
            return null;
        }

        /// <summary>
        /// 目标价校验
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z003 TrgtPrcVerification(RequestA0551Z003 request)
        {
            try
            {
                return cashFlowBllService.TrgtPrcVerification(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "目标价格偏离度校验失败！", true);
            }
            return null;
        }

        /// <summary>
        /// 智能投顾生成报告
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResponseA0551Z006 ForeginInvestReport(RequestA0551Z006 request)
        {
            try
            {
                // Sends transaction A0551Z006 through the shared service. As with the other
                // pass-throughs here, null means the call failed.
                return cashFlowBllService.ForeginInvestReport(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "智能投顾报告生成失败！", true);
            }
            return null;
        }
    }
}
