/*
 * Adds a new authorization, or updates an existing one, for one trader on one product chosen from
 * a product list the caller supplies. On load it fills the product list, selects the first product
 * and queries the trader's existing authorization for it. Each later change of PdId repeats that
 * query. The query result sets isModifyFlag, and on submit that flag picks either the add call or
 * the modify call. Both calls send the limits and commodity groups built by the base class, and
 * both close the window with DialogResult true on success so the owning panel can refresh.
 */
namespace Velritor.Plugin.Manage.ViewModel.ProcessManage
{
    using Allemex.Common.Cache;
    using Allemex.Common.Cache.Model;
    using Allemex.Common.UIFrame;
    using Allemex.Common.UIFrame.Flow;
    using Allemex.Communication.VO.P8.A0541ET14;
    using Allemex.Communication.VO.P8.A0541ET54;
    using Allemex.Communication.VO.P8.A0541ET89;
    using Allemex.Core.Ex;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// 流程交易员授权增加
    /// </summary>
    public class ProcessAddViewModel : BaseAuthUpdateViewModel
    {
        /// <summary>
        /// Supplies the trader key that goes into every service call and the alias shown in the
        /// dialog.
        /// </summary>
        private TraderInfo traderInfo;
        /// <summary>
        /// 交易员是否有授权
        /// </summary>
        private bool isModifyFlag;
        /// <summary>
        /// 品种列表
        /// </summary>
        private ObservableCollection<ProductInfo> signProductDataSource = new ObservableCollection<ProductInfo>();
        /// <summary>
        /// 品种集合
        /// </summary>
        private List<ProcessPdGrp> processSignList;

        /// <summary>
        /// 初始化<see cref="ProcessAddViewModel"/>类的新实例。
        /// </summary>
        /// <param name="traderInfo">交易员信息</param>
        /// <param name="cstId">签约所有者Id</param>
        /// <param name="processSignList">品种集合</param>
        public ProcessAddViewModel(TraderInfo traderInfo, string cstId, List<ProcessPdGrp> processSignList)
        {
            // The flow values are set before the view loads. ProcessModifyViewModel uses the same
            // FlowType with a different SubFlowType.
            FlowType = FlowType.AddAuth;
            SubFlowType = "AddAuth";
            this.traderInfo = traderInfo;
            // The alias joins the two trader fields with an underscore, for example "E01" and "Li"
            // give "E01_Li".
            TraderAlias = string.Format("{0}_{1}", traderInfo.EmpeIdLandNm, traderInfo.EntpOprNm);
            CstId = cstId;
            this.processSignList = processSignList;

            // The title starts as add, and EnrichAuthDetail switches it to modify when an existing
            // authorization is found for the selected product.
            Title = "新增";
        }

        /// <summary>
        /// 品种列表:交易品种列表。
        /// </summary>
        public ObservableCollection<ProductInfo> SignProductDataSource
        {
            get { return this.signProductDataSource; }

            set { this.Set(() => this.SignProductDataSource, ref this.signProductDataSource, value); }
        }

        /// <summary>
        /// 查看加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The order matters: InitProductDataSource sets PdId to the first product, so
            // EnrichAuthDetail then queries that product rather than an empty id.
            this.SafeLoadOperation(
                () =>
                    {
                        this.InitProductDataSource();
                        this.EnrichAuthDetail(this.PdId);
                    });
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            // Only a PdId change triggers a new authorization query; all other property names are
            // ignored here.
            if ("PdId" == propertyName)
            {
                this.EnrichAuthDetail(this.PdId);
            }
        }

        /// <summary>
        /// 初始化品种集合
        /// </summary>
        private void InitProductDataSource()
        {
            try
            {
                // With a null or empty list, the source stays empty and PdId is not set by this
                // method.
                if (this.processSignList != null && this.processSignList.Count > 0)
                {
                    foreach (ProcessPdGrp item in this.processSignList)
                    {
                        ProductInfo info = new ProductInfo();
                        info.PdId = item.PDID;
                        info.PdNm = item.PDNm;
                        this.SignProductDataSource.Add(info);
                    }

                    // FirstOrDefault cannot return null here because at least one item was just
                    // added. For example, groups [A, B] select A.
                    PdId = SignProductDataSource.FirstOrDefault().PdId;
                }
            }
            catch (Exception ex)
            {
                // The failure is reported and swallowed, so ViewLoaded still goes on to
                // EnrichAuthDetail.
                ExManager.ProcessException(ex, "加载签约产品列表失败", true);
            }
        }

        /// <summary>
        /// 授权详情查询
        /// </summary>
        private void EnrichAuthDetail(string pdId)
        {
            try
            {
                // SetProcessEnable runs before the query, so its setting applies even when the
                // query throws.
                this.SetProcessEnable(pdId);
                var response = this.authManageBllService.RetriveTraderProcessDetail(this.CstId, this.traderInfo.EmpeIdLandNm, pdId);
                // A response that carries LimitGrp counts as an existing authorization. A null
                // response, or one without LimitGrp, is treated as a new authorization.
                if (response != null && response.LimitGrp != null)
                {
                    // Modify mode keeps the returned StmAhnId so that ModifyAuth can send it back
                    // with the changes.
                    this.isModifyFlag = true;
                    this.StmAhnI = response.StmAhnId;
                    Title = "修改";
                    SetProcessLimit(response.LimitGrp);
                    List<CmdtyARGrpVO> cmdtyARInfo = response.CmdtyArGrp;
                    if (cmdtyARInfo != null)
                    {
                        foreach (CmdtyARGrpVO data in cmdtyARInfo)
                        {
                            ChildNodeItem item = new ChildNodeItem()
                            {
                                CodeId = data.CmdtyArVrtyId,
                            };

                            // The display name is taken from CmdtyCache by the entry's id, not
                            // from the response.
                            item.CodeName = CmdtyCache.Instance.GetARrtyName(data.CmdtyArVrtyId);
                            this.SelectcmdtyARDataSource.Add(item);
                        }
                    }
                }
                else
                {
                    // Add mode clears StmAhnI and the limits so that values from a previously
                    // selected product do not carry over into a new authorization.
                    this.isModifyFlag = false;
                    this.StmAhnI = null;
                    Title = "新增";
                    SetProcessLimit(null);
                    // Only for products where IsSmBsnInd is true is the input process turned on
                    // and preset with a fixed unit id.
                    if (IsSmBsnInd(pdId))
                    {
                        this.IsInputProcessStatus = true;
                        this.InputProcessAprsUnitId = "110000000001";
                    }
                }

                // SetCmdtyARInfo runs in both branches, after any existing commodity entries have
                // been added.
                this.SetCmdtyARInfo(pdId);

                // Submit is enabled only after a successful query, so the add-or-modify choice
                // always rests on a known result.
                this.IsSubmitEnable = true;
            }
            catch (Exception exception)
            {
                // After a failed query the mode is unknown, so submitting is blocked until a later
                // PdId change succeeds.
                this.IsSubmitEnable = false;
                ExManager.ProcessException(exception, "授权详情查询失败", true);
            }
        }

        /// <summary>
        /// 提交操作处理
        /// </summary>
        protected override void OnSubmitAction()
        {
            // The flag reflects the most recent EnrichAuthDetail, which means the product
            // currently selected.
            if (this.isModifyFlag)
            {
                this.ModifyAuth();
            }
            else
            {
                this.AddAuth();
            }
        }

        /// <summary>
        /// 添加授权
        /// </summary>
        private void AddAuth()
        {
            try
            {
                // Both builders read the form state as it stands when submit is pressed.
                var processLimits = this.BuildProcessLimit();
                var cmdtyARGroup = this.BuildCmdtyARGrp();
                this.authManageBllService.AddTraderAuth(
                    this.CstId,
                    this.traderInfo?.EmpeIdLandNm,
                    this.PdId,
                    processLimits,
                    cmdtyARGroup);
                Frame.CommonControl.ConfirmMessageBox.Show("新增交易员授权成功");
                // Setting DialogResult to true closes the dialog and tells ProcessManageViewModel
                // to refresh this product's row. On an exception the dialog stays open.
                this.Window.DialogResult = true;
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "新增交易员授权失败", true);
            }
        }

        /// <summary>
        /// 修改授权
        /// </summary>
        private void ModifyAuth()
        {
            try
            {
                var processLimits = this.BuildProcessLimit();
                var cmdtyARGroup = this.BuildCmdtyARGrp();
                // Unlike AddAuth, this call also passes StmAhnI to identify which authorization
                // record to change.
                this.authManageBllService.ModificationTraderAuth(
                    this.StmAhnI,
                    this.CstId,
                    this.traderInfo?.EmpeIdLandNm,
                    this.PdId,
                    processLimits,
                    cmdtyARGroup);
                Frame.CommonControl.ConfirmMessageBox.Show("修改交易员授权成功");
                this.Window.DialogResult = true;
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "修改交易员授权失败", true);
            }
        }
    }
}
