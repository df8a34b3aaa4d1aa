/*
 * Drives a dialog in which the user picks contracts through three linked lists: industries, the
 * varieties under the chosen industry, and the contracts under the chosen variety, all filled with
 * Clone() copies of NodeItemCache nodes. PropertyChangedEx reloads varieties when the industry
 * changes and reloads contracts when the variety changes. Before the contract list is replaced,
 * the check marks of the contracts being removed are saved into SelectSubVarietyDataSource, so
 * picks made under several varieties survive switching. ViewLoaded restores an earlier pick passed
 * to the constructor. Confirm packs the checked contracts and the shown industry and variety codes
 * into SelectVarietyContract and sets the dialog result to true.
 */
using Velritor.Plugin.Cmdty.Model;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 品种合约筛选条件ViewModel
    /// </summary>
    public class VarietyContractViewModel : BaseViewModel
    {
        private IParamSetBllService mService;
        /// <summary>
        /// 选择的品种合约
        /// </summary>
        public VarietyContractModel SelectVarietyContract { get; set; }
        /// <summary>
        /// 上次选择的品种合约
        /// </summary>
        private VarietyContractModel lastSelectedVertityContract;
        /// <summary>
        /// 行业下拉框数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> industryDataSource;
        /// <summary>
        /// 品种下拉框数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> varietyDataSource;
        /// <summary>
        /// 合约下拉框数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> subVarietyDataSource;
        /// <summary>
        /// 已选择的合约列表
        /// </summary>
        private List<ChildNodeItem> selectSubVarietyDataSource;

        #region 绑定属性
        /// <summary>
        /// 行业下拉框数据源
        /// </summary>
        public ObservableCollection<ChildNodeItem> IndustryDataSource
        {
            get
            {
                return this.industryDataSource;
            }
            set
            {
                base.Set<ObservableCollection<ChildNodeItem>>(() => this.IndustryDataSource, ref this.industryDataSource, value);
            }
        }

        /// <summary>
        /// 品种下拉框数据源
        /// </summary>
        public ObservableCollection<ChildNodeItem> VarietyDataSource
        {
            get
            {
                return this.varietyDataSource;
            }
            set
            {
                base.Set<ObservableCollection<ChildNodeItem>>(() => this.VarietyDataSource, ref this.varietyDataSource, value);
            }
        }

        /// <summary>
        /// 合约下拉框数据源
        /// </summary>
        public ObservableCollection<ChildNodeItem> SubVarietyDataSource
        {
            get
            {
                return this.subVarietyDataSource;
            }
            set
            {
                base.Set<ObservableCollection<ChildNodeItem>>(() => this.SubVarietyDataSource, ref this.subVarietyDataSource, value);
            }
        }

        /// <summary>
        /// 已选择的合约列表
        /// </summary>
        public List<ChildNodeItem> SelectSubVarietyDataSource
        {
            get
            {
                return this.selectSubVarietyDataSource;
            }
            set
            {
                base.Set<List<ChildNodeItem>>(() => this.SelectSubVarietyDataSource, ref this.selectSubVarietyDataSource, value);
            }
        }

        /// <summary>
        /// 选择的行业
        /// </summary>
        private ChildNodeItem selectIndustryItem;
        /// <summary>
        /// 选择的行业 public
        /// </summary>
        public ChildNodeItem SelectIndustryItem
        {
            get
            {
                return selectIndustryItem;
            }
            set
            {
                Set(() => SelectIndustryItem, ref selectIndustryItem, value);
            }
        }

        /// <summary>
        /// 选择的品种
        /// </summary>
        private ChildNodeItem selectVarietyItem;
        /// <summary>
        /// 选择的品种 public
        /// </summary>
        public ChildNodeItem SelectVarietyItem
        {
            get
            {
                return selectVarietyItem;
            }
            set
            {
                Set("SelectVarietyItem", ref selectVarietyItem, value, false);
            }
        }

        /// <summary>
        /// 是否选择了所有合约
        /// </summary>
        private bool isCheckAllSubVariety;

        /// <summary>
        /// 是否选择了所有合约 public
        /// </summary>
        public bool IsCheckAllSubVariety
        {
            get
            {
                return this.isCheckAllSubVariety;
            }
            set
            {
                base.Set<bool>(() => this.IsCheckAllSubVariety, ref this.isCheckAllSubVariety, value, false);
            }
        }
        #endregion

        #region ICommand
        /// <summary>
        /// 确定更改命令 
        /// </summary>
        private ICommand confirmCommand;

        /// <summary>
        /// 确定更改命令 public
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                // Created on first access and reused after that.
                return this.confirmCommand ?? (this.confirmCommand = new RelayCommand(OnConfirmAction));
            }
        }

        /// <summary>
        /// 取消更改命令 
        /// </summary>
        private ICommand cancelCommand;
        /// <summary>
        /// 取消更改命令 public
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        /// <summary>
        /// 选择所有合约命令 
        /// </summary>
        private ICommand selectAllSubVarietyCommand;
        /// <summary>
        /// 选择所有合约命令 public
        /// </summary>
        public ICommand SelectAllSubVarietyCommand
        {
            get
            {
                // RelayCommand<bool> expects the view to pass the select-all check box state as
                // the command parameter.
                return this.selectAllSubVarietyCommand ?? (this.selectAllSubVarietyCommand = new RelayCommand<bool>(OnSelectAllSubVarietyAction));
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="vertityContracModel">上次选择的品种合约</param>
        public VarietyContractViewModel(VarietyContractModel vertityContracModel, bool isCmdtyQuery)
        {
            this.IndustryDataSource = new ObservableCollection<ChildNodeItem>();
            this.VarietyDataSource = new ObservableCollection<ChildNodeItem>();
            this.SubVarietyDataSource = new ObservableCollection<ChildNodeItem>();
            this.SelectSubVarietyDataSource = new List<ChildNodeItem>();
            this.mService = new ParamSetBllService();
            // Kept until ViewLoaded, which uses it to preselect the industry, the variety and the
            // checked contracts; null means starting from the first industry and variety.
            this.lastSelectedVertityContract = vertityContracModel;
            // isCmdtyQuery picks the flow this dialog belongs to, and SubFlowType names this step
            // within it.
            this.FlowType = isCmdtyQuery ? FlowType.CmdtyQuerySetting : FlowType.TradeParamSetting;
            SubFlowType = "VarietyContract";
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Order matters: the industry is chosen before its varieties load, and the variety
            // before its contracts. Each step passes the remembered code, so the saved choice wins
            // over the first-item default.
            SafeLoadOperation(
                () =>
                {
                    InitVarietyListDataSource(lastSelectedVertityContract?.IndustryCodeId);
                    LoadVarietyByIndustry(SelectIndustryItem, lastSelectedVertityContract?.VarietyCodeId);
                    if (lastSelectedVertityContract != null && lastSelectedVertityContract.SubSubVarietys != null)
                    {
                        // A new list is made so that adding and removing picks in this dialog does
                        // not change the caller's list. It is filled before the contract load
                        // below, which reads it to restore check marks.
                        SelectSubVarietyDataSource = new List<ChildNodeItem>(lastSelectedVertityContract.SubSubVarietys);
                    }
                    LoadSubVarietyByParent(SelectVarietyItem, lastSelectedVertityContract?.SubSubVarietys);
                }
            );
        }

        /// <summary>
        /// User changes pass null as the default code, so after an industry change the first
        /// variety is selected, and after a variety change no remembered code is applied.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            if ("SelectIndustryItem" == propertyName)
            {
                LoadVarietyByIndustry(SelectIndustryItem, null);
            }

            if ("SelectVarietyItem" == propertyName)
            {
                LoadSubVarietyByParent(SelectVarietyItem, null);
            }
        }

        /// <summary>
        /// Adds Clone() results of the cached industries, then selects the one whose CodeId matches
        /// defaultCodeId, falling back to the first; a blank or unmatched id selects the first. A
        /// missing or empty cache leaves the list empty and no industry selected. Exceptions are
        /// reported and not rethrown.
        /// </summary>
        private void InitVarietyListDataSource(string defaultCodeId)
        {
            try
            {
                //获得行情节点列表
                List<ChildNodeItem> lstIndustry = NodeItemCache.Instance.GetNodeItem();

                if (lstIndustry != null && lstIndustry.Count > 0)
                {
                    //添加至行业节点列表
                    foreach (var itemIndustry in lstIndustry)
                    {
                        IndustryDataSource.Add(itemIndustry.Clone());
                    }

                    ChildNodeItem defaultIndustryNode = null;
                    if (!string.IsNullOrWhiteSpace(defaultCodeId))
                    {
                        defaultIndustryNode = IndustryDataSource.FirstOrDefault(p => p.CodeId == defaultCodeId);
                    }
                    if (defaultIndustryNode == null)
                    {
                        defaultIndustryNode = IndustryDataSource.FirstOrDefault();
                    }
                    SelectIndustryItem = defaultIndustryNode;
                }
            }
            catch (Exception exp)
            {
                ExManager.ProcessException(exp, "获取行业信息失败", true);
            }
        }

        /// <summary>
        /// Replaces the variety list with clones of the industry's children and selects the
        /// matching variety, or else the first. A null industry, or one with no children, leaves
        /// the list empty and sets the selection to null.
        /// </summary>
        private void LoadVarietyByIndustry(ChildNodeItem industryNode, string defaultVarietyCodeId)
        {
            VarietyDataSource.Clear();
            ObservableCollection<ChildNodeItem> lstVariety = industryNode?.ChildNodes;
            if (lstVariety != null && lstVariety.Count > 0)
            {
                //添加至品种节点列表
                foreach (var itemVariety in lstVariety)
                {
                    VarietyDataSource.Add(itemVariety.Clone());
                }
                ChildNodeItem defaultVarietyNode = null;
                if (!string.IsNullOrWhiteSpace(defaultVarietyCodeId))
                {
                    defaultVarietyNode = VarietyDataSource.FirstOrDefault(p => p.CodeId == defaultVarietyCodeId);
                }
                if (defaultVarietyNode == null)
                {
                    defaultVarietyNode = VarietyDataSource.FirstOrDefault();
                }
                SelectVarietyItem = defaultVarietyNode;
            }
            else
            {
                SelectVarietyItem = null;
            }
        }

        /// <summary>
        /// Works in two phases. First it folds the check state of the contracts now shown into
        /// SelectSubVarietyDataSource. Then it replaces the shown list with clones of the new
        /// variety's contracts and restores each one's check mark from that saved list. Example:
        /// with c1 checked under v1, switching to v2 adds a clone of c1 to the saved list;
        /// switching back to v1 finds c1 there and shows it checked again.
        /// </summary>
        private void LoadSubVarietyByParent(ChildNodeItem varietyNode, List<ChildNodeItem> selectedSubVaritys)
        {
            if (SubVarietyDataSource != null && SubVarietyDataSource.Count > 0)
            {
                foreach (var itemNode in SubVarietyDataSource)
                {
                    // Matching is by CodeId, so this path never adds a second entry for a
                    // contract, however often the user switches.
                    bool isExist = SelectSubVarietyDataSource.Any(n => n.CodeId == itemNode.CodeId);

                    if (itemNode.IsNodeSelected && !isExist)
                    {
                        SelectSubVarietyDataSource.Add(itemNode.Clone());
                    }
                    else if (!itemNode.IsNodeSelected && isExist)
                    {
                        // Unchecking removes every saved entry that has this code.
                        SelectSubVarietyDataSource.RemoveAll(p => p.CodeId == itemNode.CodeId);
                    }
                }
            }

            SubVarietyDataSource.Clear();
            // The select-all box is reset on each reload because it describes only the contracts
            // now shown.
            IsCheckAllSubVariety = false;

            var lstSubVariety = varietyNode?.ChildNodes;
            if (lstSubVariety != null && lstSubVariety.Count > 0)
            {
                //添加至合约节点列表
                foreach (var itemSubVariety in lstSubVariety)
                {
                    var newItemSubVariety = itemSubVariety.Clone();
                    // Uses SelectVarietyItem rather than the parameter; every call in this class
                    // passes SelectVarietyItem, so both refer to the same node.
                    newItemSubVariety.ParentCodeId = SelectVarietyItem.CodeId;
                    var flt = SelectSubVarietyDataSource?.FirstOrDefault(p => p.CodeId == itemSubVariety.CodeId);
                    if (flt != null)
                    {
                        // Only the check state is taken from the saved entry; all other fields
                        // come from the fresh clone.
                        newItemSubVariety.IsNodeSelected = flt.IsNodeSelected;
                    }
                    SubVarietyDataSource.Add(newItemSubVariety);
                }
            }
        }

        /// <summary>
        /// Affects only the contracts of the variety on screen; picks saved under other varieties
        /// are left as they are.
        /// </summary>
        private void OnSelectAllSubVarietyAction(bool isChecked)
        {
            if (SubVarietyDataSource != null && SubVarietyDataSource.Count > 0)
            {
                foreach (var itemNode in SubVarietyDataSource)
                {
                    itemNode.IsNodeSelected = isChecked;
                }
            }
        }

        /// <summary>
        /// Runs the same fold as LoadSubVarietyByParent, except that it adds the shown items
        /// themselves rather than clones, and then keeps only the entries whose check mark is set.
        /// </summary>
        public void OnConfirmAction()
        {
            VarietyContractModel resultVertityContract = new VarietyContractModel();
            if (SubVarietyDataSource != null && SubVarietyDataSource.Count > 0)
            {
                foreach (var itemNode in SubVarietyDataSource)
                {
                    bool isExist = SelectSubVarietyDataSource.Any(n => n.CodeId == itemNode.CodeId);

                    if (itemNode.IsNodeSelected && !isExist)
                    {
                        SelectSubVarietyDataSource.Add(itemNode);
                    }
                    else if (!itemNode.IsNodeSelected && isExist)
                    {
                        SelectSubVarietyDataSource.RemoveAll(p => p.CodeId == itemNode.CodeId);
                    }
                }
            }

            if (SelectSubVarietyDataSource != null && SelectSubVarietyDataSource.Count > 0)
            {
                // Filtering on IsNodeSelected drops entries whose flag is false, such as ones
                // carried over from the earlier pick.
                resultVertityContract.SubSubVarietys = SelectSubVarietyDataSource.Where(p => p.IsNodeSelected).ToList();
            }

            // With no contract checked, the result has null SubSubVarietys and no industry or
            // variety code, so reopening the dialog with it starts from the first industry. The
            // codes recorded are the industry and variety on screen at confirm time, which need
            // not be the parents of contracts picked under another variety.
            if (resultVertityContract.SubSubVarietys?.Count() > 0)
            {
                resultVertityContract.IndustryCodeId = SelectIndustryItem?.CodeId;
                resultVertityContract.VarietyCodeId = SelectVarietyItem?.CodeId;
            }

            this.SelectVarietyContract = resultVertityContract;

            // OnCancelAction sets false instead and leaves SelectVarietyContract unchanged.
            Window.DialogResult = true;
        }

        public void OnCancelAction()
        {
            Window.DialogResult = false;
        }
    }
}
