/*
 * Edits one existing trader authorization, identified by the StmAhnI value given to the
 * constructor. On load it fetches the stored detail, copies the trader, institution and product
 * fields, and fills the limits and the selected commodity entries. Submit sends the edited limits
 * and commodity groups through ModificationTraderAuth under the same StmAhnI. On success it closes
 * the dialog with DialogResult true; on failure the dialog stays open.
 */
namespace Velritor.Plugin.Manage.ViewModel.ProcessManage
{
    using System;
    using GalaSoft.MvvmLight;
    using System.Collections.Generic;
    using Velritor.Plugin.Manage.Bll.Interface;
    using Velritor.Plugin.Manage.Bll.Services;
    using Allemex.Common.UIFrame.Flow;
    using Allemex.Communication.VO.P8.A0541ET16;
    using Allemex.Communication.VO.P8.A0541ET17;
    using Allemex.Communication.VO.P8.A0541ET14;
    using Allemex.Core.Ex;
    using Allemex.Common.StaticData;
    using Allemex.Common.Cache;
    using Allemex.Common.Cache.Model;

    /// <summary>
    /// 交易员授权修改视图模型
    /// </summary>
    public class ProcessModifyViewModel : BaseAuthUpdateViewModel
    {
        /// <summary>
        /// Holds the product's display name, since the product itself cannot be reselected in this
        /// dialog.
        /// </summary>
        private string pdNm;

        /// <summary>
        /// 初始化<see cref="ProcessModifyViewModel"/>类的新实例。
        /// </summary>
        /// <param name="stmAhnI">交易员授权表id</param>
        public ProcessModifyViewModel(string stmAhnI)
        {
            this.StmAhnI = stmAhnI;
            // This uses the same FlowType as ProcessAddViewModel; only SubFlowType distinguishes
            // the update flow.
            this.FlowType = FlowType.AddAuth;
            this.SubFlowType = "UpdateAuth";
        }

        /// <summary>
        /// 品种:品种显示框
        /// </summary>
        public string PdNm
        {
            get { return this.pdNm; }

            set { this.Set(() => this.PdNm, ref this.pdNm, value); }
        }

        /// <summary>
        /// 查看加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            this.SafeLoadOperation(
                () =>
                    {
                        this.EnrichAuthDetail(this.StmAhnI);
                    });
        }

        /// <summary>
        /// 初始授权详情
        /// </summary>
        /// <param name="stmAhnId">交易员授权表id</param>
        private void EnrichAuthDetail(string stmAhnId)
        {
            try
            {
                // A blank id sends no request and leaves the form empty.
                if (string.IsNullOrWhiteSpace(stmAhnId))
                {
                    return;
                }
                ResponseA0541ET16 detail = this.authManageBllService.RetriveTraderAuthDetail(stmAhnId);
                this.EmpeIdLandNm = detail.EmpeIdLandNm;
                this.EntpOprNm = detail.EntpOprNm;
                this.CstId = detail.CstId;
                // The alias uses the same format as the add dialog, for example "E01" and "Li"
                // give "E01_Li".
                this.TraderAlias = $"{EmpeIdLandNm}_{EntpOprNm}";
                this.PdId = detail.PdId;
                // The name comes from the parameter lookup, using a fixed source id and the
                // product id.
                this.PdNm = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("606827", detail.PdId);
                // Process enablement is set before the limits are filled, matching the order used
                // in the add dialog.
                SetProcessEnable(detail.PdId);

                SetProcessLimit(detail.LimitGrp);
                List<CmdtyARGrpVO> cmdtyARInfo = detail.CmdtyArGrp;
                if (cmdtyARInfo != null)
                {
                    foreach (CmdtyARGrpVO data in cmdtyARInfo)
                    {
                        ChildNodeItem item = new ChildNodeItem()
                        {
                            CodeId = data.CmdtyArVrtyId,
                        };
                        item.CodeName = CmdtyCache.Instance.GetARrtyName(data.CmdtyArVrtyId);
                        this.SelectcmdtyARDataSource.Add(item);
                    }
                }
                // SetCmdtyARInfo runs after the stored commodity entries have been added to the
                // selection.
                SetCmdtyARInfo(detail.PdId);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "获取交易员授权详细失败", true);
            }
        }

        /// <summary>
        /// 提交操作处理
        /// </summary>
        protected override void OnSubmitAction()
        {
            try
            {
                var processLimits = this.BuildProcessLimit();
                var cmdtyARGroup = this.BuildCmdtyARGrp();
                this.authManageBllService.ModificationTraderAuth(
                    this.StmAhnI,
                    this.CstId,
                    this.EmpeIdLandNm,
                    this.PdId,
                    processLimits,
                    cmdtyARGroup);

                // No confirmation message is shown here, unlike the add dialog; the dialog just
                // closes with a true result.
                this.Window.DialogResult = true;
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "修改交易员授权失败", true);
            }
        }
    }
}
