/*
 * Routes cancel and recall requests for an entrustment to one of two request shapes, chosen by the
 * smBsnInd flag that the constructor reads once from the first SignCache group. When the flag is
 * "1", cancel builds K637Conditions from the transaction ID alone, and recall does nothing.
 * Otherwise both operations require a status code and build R404Conditions, which go to
 * RateTradeBiz. Failed checks show a ConfirmMessageBox and return 0; otherwise the RateTradeBiz
 * result is passed back unchanged. Two boolean checks compare the status code against a fixed set
 * of five codes to decide whether follow-up controls are enabled.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541ET04;
using System.Linq;

namespace Velritor.Plugin.Rate.Bll.Business
{
    /// <summary>
    /// 事后跟踪相关业务逻辑
    /// </summary>
    public class RateFollowUpBiz
    {
        /// <summary>
        /// 交易信息模块Biz
        /// </summary>
        private RateTradeBiz rateTradeBiz;

        /// <summary>
        /// 同业标识
        /// </summary>
        private string smBsnInd = string.Empty;

        /// <summary>
        /// RateFollowUpBiz构造
        /// </summary>
        public RateFollowUpBiz()
        {
            // init
            rateTradeBiz = new RateTradeBiz();

            // The flag stays empty unless a current user exists and the group list has at least
            // one entry. Only the first entry's SmBsnInd is copied, and only at construction, so
            // this instance keeps that value for its whole life.
            if (Environments.Instance != null && Environments.Instance.CurUser != null
                && SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
            {
                smBsnInd = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd;
            }
        }
        #region 跟踪操作(撤回委托、取消委托)
        /// <summary>
        /// 取消委托
        /// 非同业：按金融市场客户端客户委托状态代码执行取消委托操作
        /// 同业：构造K637条件执行业务取消操作
        /// </summary>
        /// <param name="fnMktInsnID">交易ID</param>
        /// <param name="fnMktClntECEntrstStCd">金融市场客户端客户委托状态代码</param>
        public int CancelAction(string fnMktInsnID, string fnMktClntECEntrstStCd)
        {
            // An empty flag stops both cancel and recall before any request is built, so no
            // RateTradeBiz call is made.
            if (string.IsNullOrWhiteSpace(smBsnInd))
            {
                ConfirmMessageBox.Show("同业标志为空");
                return 0;
            }
            // 同业
            if (smBsnInd == "1")
            {
                // On this path the status code argument is never read, so a blank status still
                // reaches the K637 cancel.
                return CancelSameBusinessAction(fnMktInsnID);
            }
            else
            {
                // The status code is needed only on this path because R404Conditions carries it to
                // the server.
                if (string.IsNullOrWhiteSpace(fnMktClntECEntrstStCd))
                {
                    ConfirmMessageBox.Show("金融市场客户端客户委托状态代码不能为空");
                    return 0;
                }
                return CancelEnterpriceAction(fnMktInsnID, fnMktClntECEntrstStCd);
            }
        }
        /// <summary>
        /// 撤回委托
        /// </summary>
        /// <param name="fnMktInsnID">交易ID</param>
        /// <param name="fnMktClntECEntrstStCd">金融市场客户端客户委托状态代码</param>
        /// <returns>状态</returns>
        public int ReCallAction(string fnMktInsnID, string fnMktClntECEntrstStCd)
        {
            if (string.IsNullOrWhiteSpace(smBsnInd))
            {
                ConfirmMessageBox.Show("同业标志为空");
                return 0;
            }
            // 同业，不涉及撤回
            if (smBsnInd == "1")
            {
                // Returns 0 with no message, the same value the validation failures return.
                return 0;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(fnMktClntECEntrstStCd))
                {
                    ConfirmMessageBox.Show("金融市场客户端客户委托状态代码不能为空");
                    return 0;
                }
                return ReCallEnterpriceAction(fnMktInsnID, fnMktClntECEntrstStCd);
            }
        }
        /// <summary>
        /// 当前操作员为委托岗位且状态不为05,07,10,11,13时可执行,其他为false
        /// </summary>
        /// <param name="fnMktClntECEntrstStCd">金融市场客户端客户委托状态代码</param>
        /// <param name="empID">岗位编号</param>
        /// <returns>状态</returns>
        public bool IsControlEnable(string fnMktClntECEntrstStCd, string empID)
        {
            // A blank status or employee ID gives false before the current user is read.
            if (string.IsNullOrWhiteSpace(fnMktClntECEntrstStCd) || string.IsNullOrWhiteSpace(empID))
            {
                return false;
            }

            bool result = false;

            // 操作员编号不能为空并且是当前岗位编号
            if (!string.IsNullOrWhiteSpace(Environments.Instance.CurUser.EntpOprId)
                && Environments.Instance.CurUser.EntpOprId == empID)
            {
                // For example, status "10" with a matching operator gives false, while "06" gives
                // true; any code outside these five enables the control.
                if (fnMktClntECEntrstStCd == "05" || fnMktClntECEntrstStCd == "07" || fnMktClntECEntrstStCd == "10"
                    || fnMktClntECEntrstStCd == "11" || fnMktClntECEntrstStCd == "13")
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Uses the same five-code status rule as IsControlEnable, but only requires the current
        /// operator ID to be non-blank rather than equal to a given employee ID.
        /// </summary>
        public bool IsControl2Enable(string fnMktClntECEntrstStCd)
        {
            if (string.IsNullOrWhiteSpace(fnMktClntECEntrstStCd))
            {
                return false;
            }

            bool result = false;

            // 当前操作员编号不能为空
            if (!string.IsNullOrWhiteSpace(Environments.Instance.CurUser.EntpOprId))
            {
                if (fnMktClntECEntrstStCd == "05" || fnMktClntECEntrstStCd == "07" || fnMktClntECEntrstStCd == "10"
                    || fnMktClntECEntrstStCd == "11" || fnMktClntECEntrstStCd == "13")
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                return false;
            }

            return result;
        }
        #endregion
        #region private
        /// <summary>
        /// 取消委托操作
        /// </summary>
        /// <param name="fnMktInsnID">交易ID</param>
        /// <param name="fnMktClntECEntrstStCd">金融市场客户端客户委托状态代码</param>
        /// <returns>状态</returns>
        private int CancelEnterpriceAction(string fnMktInsnID, string fnMktClntECEntrstStCd)
        {
            // Cancel and recall fill R404Conditions the same way; they differ only in the messages
            // and in whether CancelOperate or RescindOperate is called.
            R404Conditions conditions = new R404Conditions();
            conditions.FnMktInsnID = fnMktInsnID;
            conditions.FnMktClntECEntrstStCd = fnMktClntECEntrstStCd;
            conditions.SuccessMessage = "取消委托成功";
            conditions.ErrMessage = "取消委托失败";
            return rateTradeBiz.CancelOperate(conditions);
        }
        /// <summary>
        /// 取消委托(同业)
        /// </summary>
        /// <param name="fnMktInsnID">交易ID</param>
        /// <returns>状态</returns>
        private int CancelSameBusinessAction(string fnMktInsnID)
        {
            K637Conditions conditions = new K637Conditions();
            // The transaction ID is sent as BrEntrstAprvFormID, since K637Conditions has no
            // FnMktInsnID field set here.
            conditions.BrEntrstAprvFormID = fnMktInsnID;
            conditions.SuccessMessage = "取消委托成功";
            conditions.ErrMessage = "取消委托失败";
            return rateTradeBiz.SameBusinessCancelOperate(conditions);
        }
        /// <summary>
        /// 撤回委托操作
        /// </summary>
        /// <param name="fnMktInsnID">交易ID</param>
        /// <param name="fnMktClntECEntrstStCd">金融市场客户端客户委托状态代码</param>
        /// <returns>状态</returns>
        private int ReCallEnterpriceAction(string fnMktInsnID, string fnMktClntECEntrstStCd)
        {
            R404Conditions conditions = new R404Conditions();
            conditions.FnMktInsnID = fnMktInsnID;
            conditions.FnMktClntECEntrstStCd = fnMktClntECEntrstStCd;
            conditions.SuccessMessage = "撤回委托成功";
            conditions.ErrMessage = "撤回委托失败";
            return rateTradeBiz.RescindOperate(conditions);
        }
        #endregion
    }
}
