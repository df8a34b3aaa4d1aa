/*
 * Drives a dialog that edits one trader's long and short maximum position limits for every
 * sub-variety in the cached industry tree. After the view loads, it copies the industry and
 * variety levels from NodeItemCache into bindable lists. It flattens the third level into one list
 * of limit rows and fills those rows with the values the service returns for entpOprID. Selecting
 * an industry fills the variety list, and selecting a variety filters the rows shown in the grid.
 * Reset blanks every row, and save sends all rows back to the service in one call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551C517;
using Velritor.Plugin.Manage.Model;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using Allemex.Communication.VO.P8.A0551C518;
using System.Windows.Threading;
using System.Collections;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 单品种最大持仓限额ViewModel类
    /// </summary>
    public class PositionLimitViewModel : BaseViewModel
    {
        // 声明BLL服务层接口
        IPositionLimitBllService positionLimitBllService;

        /// <summary>
        /// 查询单品种最大持仓限额对应的参数
        /// </summary>
        List<VrtyLimitGropVo> vrtyLimitRegionList;

        /// <summary>
        /// 子标题
        /// </summary>
        string subTitle;

        /// <summary>
        /// 子标题
        /// </summary>
        public string SubTitle
        {
            get { return subTitle; }
            set
            {
                Set(() => this.SubTitle, ref subTitle, value);
            }
        }

        /// <summary>
        /// Backing field for SelectIndustryItem; it is set from the view or from ViewLoaded, and
        /// each assignment rebuilds the variety list.
        /// </summary>
        ChildNodeItem selectIndustryItem;

        public ObservableCollection<ChildNodeItem> IndustryDataSource
        {
            get
            {
                return industryDataSource;
            }

            set
            {  Set(()=>this.IndustryDataSource,ref industryDataSource,value);}
        }

        public ObservableCollection<ChildNodeItem> VarietyDataSource
        {
            get
            {
                return varietyDataSource;
            }

            set
            { Set(()=>this.VarietyDataSource,ref varietyDataSource,value);}
        }

        public ObservableCollection<VrtyLimitModel> SubVarietyDataSource
        {
            get
            {
                return subVarietyDataSource;
            }

            set 
            { Set(()=>this.SubVarietyDataSource,ref subVarietyDataSource,value);}
        }

        public ChildNodeItem SelectIndustryItem
        {
            get
            {
                return selectIndustryItem;
            }

            set
            {
                Set(()=>this.SelectIndustryItem,ref this.selectIndustryItem,value);
                // Runs on every assignment, not only on a change, because the return value of Set
                // is ignored; a null industry leaves the variety list empty.
                LoadVarietyByIndustry(selectIndustryItem);
            }
        }

        private ChildNodeItem selectVarietyItem;

        public ChildNodeItem SelectVarietyItem
        {
            get
            {
                return selectVarietyItem;
            }

            set
            {
                Set(()=>this.SelectVarietyItem,ref this.selectVarietyItem,value);
                // The rows shown are filtered from vrtyLimitLocalList, so a new variety only
                // changes the view and does not reload anything from the service.
                LoadSubVarietyByParent(selectVarietyItem);
            }
        }

        /// <summary>
        /// Starts true and is set false by either load step when it fails, so a partly loaded state
        /// cannot be submitted.
        /// </summary>
        private bool isSubmitEnable = true;
        public bool IsSubmitEnable
        {
            get { return isSubmitEnable; }
            set { Set(() => this.IsSubmitEnable, ref isSubmitEnable, value); }
        }

        private ICommand reSetCommand;
        public ICommand ReSetCommand
        {
            // The command is created on first read and reused after that; the other two commands
            // work the same way.
            get { return reSetCommand ?? (reSetCommand = new RelayCommand(OnReSetAction)); }
        }

        private ICommand saveCommand;
        public ICommand SaveCommand
        {
            get { return saveCommand ?? (saveCommand = new RelayCommand(OnSaveAction)); }
        }

        private ICommand clsoeCommand;
        public ICommand ClsoeCommand
        {
            get { return clsoeCommand ?? (clsoeCommand = new RelayCommand(OnCloseAction)); }
        }

        /// <summary>
        /// 品种数据源
        /// </summary>
        List<ChildNodeItem> subVarietyContractList = new List<ChildNodeItem>();
        /// <summary>
        /// 最大持仓限制数据源
        /// </summary>
        List<VrtyLimitModel> vrtyLimitLocalList = new List<VrtyLimitModel>();

        /// <summary>
        /// 行业数据源
        /// </summary>
        ObservableCollection<ChildNodeItem> industryDataSource = new ObservableCollection<ChildNodeItem>();

        /// <summary>
        ///  品种数据源
        /// </summary>
        private ObservableCollection<ChildNodeItem> varietyDataSource = new ObservableCollection<ChildNodeItem>();

        /// <summary>
        /// 对应品种数据源
        /// </summary>
        private ObservableCollection<VrtyLimitModel> subVarietyDataSource = new ObservableCollection<VrtyLimitModel>();

        /// <summary>
        /// Trader key used both to fetch the current limits and to save the edited ones.
        /// </summary>
        private string entpOprID;

        /// <summary>
        /// 普通构造方法
        /// </summary>
        /// <param name="traderName"></param>
        /// <param name="entpOprID"></param>
        public PositionLimitViewModel(string traderName, string entpOprID)
        {
            //实例服务层
            positionLimitBllService = new PositionLimitBllService();
            this.entpOprID = entpOprID;
            //初始化子标题
            SubTitle = "单品种最大持仓限额设置-" + traderName;
        }

        /// <summary>
        /// ViewLoaded事件 在ViewModel中手动封装窗体加载完成后的事件，子类可以重写该方法
        /// </summary>
        public override void ViewLoaded()
        {
            // The two init calls must run in this order: InitPositionLimit walks
            // subVarietyContractList and marks variety nodes in IndustryDataSource, and both are
            // filled only by InitIndustryVarietyDataSource.
            base.ViewLoaded();
            InitIndustryVarietyDataSource();
            // The selection comes last so that the variety clones made for the first industry
            // already copy the IsVisible marks set here.
            InitPositionLimit();
            //默认选中第一个节点
            this.SelectIndustryItem = IndustryDataSource.FirstOrDefault();
        }


        /// <summary>
        /// 初始化行业和品种数据源
        /// </summary>
        private void InitIndustryVarietyDataSource()
        {
            try
            {
                //从客户端缓存中加载行业和品种数据源
                foreach (ChildNodeItem industry in NodeItemCache.Instance.GetNodeItem())
                {
                    // Industries and varieties are copied instead of referenced, so changing
                    // IsVisible here never touches the objects held in NodeItemCache.
                    ChildNodeItem industryClone = new ChildNodeItem();
                    industryClone.CodeName = industry.CodeName;
                    industryClone.CodeId = industry.CodeId;
                    IndustryDataSource.Add(industryClone);

                    if (industry.ChildNodes != null)
                    {
                        industryClone.ChildNodes = new ObservableCollection<ChildNodeItem>();
                        foreach (ChildNodeItem variety in industry.ChildNodes)
                        {
                            ChildNodeItem varietyClone = new ChildNodeItem();
                            // The parent link is the industry code; InitPositionLimit later finds
                            // a variety by its CodeId inside these child lists.
                            varietyClone.ParentCodeId = industry.CodeId;
                            varietyClone.CodeName = variety.CodeName;
                            varietyClone.CodeId = variety.CodeId;
                            // IsVisible is used as a marker: a variety starts hidden and is shown
                            // only when one of its sub-varieties has a non-blank limit.
                            varietyClone.IsVisible = System.Windows.Visibility.Hidden;
                            //行业下面包含了品种数据源
                            industryClone.ChildNodes.Add(varietyClone);

                            // Sub-varieties are not attached to the tree but collected in one flat
                            // list, each keeping its variety's CodeId as ParentCodeId for later
                            // filtering.
                            var varitySubCollection = variety.ChildNodes;
                            if (varitySubCollection != null)
                            {
                                foreach (var item in varitySubCollection)
                                {
                                    ChildNodeItem varitySubItem = new ChildNodeItem();
                                    varitySubItem.ParentCodeId = variety.CodeId;
                                    varitySubItem.CodeName = item.CodeName;
                                    varitySubItem.CodeId = item.CodeId;

                                    subVarietyContractList.Add(varitySubItem); ;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while copying stops the whole tree build, so the lists may stay
                // partly filled; submit is disabled to match.
                IsSubmitEnable = false;
                ExManager.ProcessException(ex, "加载行业和品种失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// 初始化持仓限额数据初始状态
        /// </summary>
        private void InitPositionLimit()
        {
            try
            {
                // Only the first group returned is used, so a null or empty result leaves
                // vrtyLimitRegionList null and every row without limits.
                List<RespTrdrGroVo> list = positionLimitBllService.RetivePositionLimit(entpOprID);
                if (list != null)
                {
                    vrtyLimitRegionList = list.FirstOrDefault()?.VrtyLimitGRP; //一个账户有多个品种
                }

                // Every sub-variety gets one row, even if no limit exists for it, so save later
                // sends an entry for each one.
                foreach (ChildNodeItem item in subVarietyContractList)
                {
                    VrtyLimitModel m = new VrtyLimitModel();
                    m.ParentCodeId = item.ParentCodeId;
                    m.CmdtyARVrtyID = item.CodeId;
                    m.SubVarietyItemName = item.CodeName;

                    if (vrtyLimitRegionList != null && vrtyLimitRegionList.Count > 0)
                    {
                        // Rows are matched on CmdtyARVrtyID; if several groups share an ID, only
                        // the first is used.
                        VrtyLimitGropVo limitVo = vrtyLimitRegionList.FirstOrDefault(p => p.CmdtyARVrtyID == item.CodeId);
                        if (limitVo != null)
                        {
                            m.BullPosQotTNum = limitVo.BullPosQotTNum;
                            m.BearPosQotTNum = limitVo.BearPosQotTNum;
                            // For example, Bull "100" and Bear "" still count as set, because
                            // either non-blank value is enough to mark the parent variety visible.
                            if (!string.IsNullOrWhiteSpace(limitVo.BullPosQotTNum) || !string.IsNullOrWhiteSpace(limitVo.BearPosQotTNum))
                            {
                                //当涨仓或者跌仓不为空时，
                                foreach (ChildNodeItem item2 in IndustryDataSource)
                                {
                                    if (item2.ChildNodes != null && item2.ChildNodes.Count > 0)
                                    {
                                        // Searches each industry's varieties for this row's parent
                                        // code and stops after the first match, since a variety
                                        // sits under a single industry.
                                        var varietyChildNode = item2.ChildNodes.FirstOrDefault(p => p.CodeId == item.ParentCodeId);
                                        if (varietyChildNode != null)
                                        {
                                            varietyChildNode.IsVisible = System.Windows.Visibility.Visible;
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    vrtyLimitLocalList.Add(m);
                }
            }
            catch (Exception ex)
            {
                // On failure the rows built so far stay in vrtyLimitLocalList, but submit is
                // disabled.
                IsSubmitEnable = false;
                ExManager.ProcessException(ex, "加载最大持仓限额失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 根据行业加载对应的品种数据源
        /// </summary>
        private void LoadVarietyByIndustry(ChildNodeItem industry)
        {
            // The list is cleared in place rather than replaced, so bindings to VarietyDataSource
            // keep the same collection.
            VarietyDataSource.Clear();
            if (industry != null && industry.ChildNodes != null)
            {
                foreach (ChildNodeItem variety in industry.ChildNodes)
                {
                    ChildNodeItem varietyClone = new ChildNodeItem();
                    varietyClone.CodeName = variety.CodeName;
                    varietyClone.CodeId = variety.CodeId;
                    // The visible mark is copied from the tree, so marks set in InitPositionLimit
                    // appear here each time the industry is chosen.
                    varietyClone.IsVisible = variety.IsVisible;
                    VarietyDataSource.Add(varietyClone);
                }
                // A first variety is picked only while none is selected; later changes of industry
                // keep the variety selected before.
                if (SelectVarietyItem == null)
                {
                    SelectVarietyItem = VarietyDataSource.FirstOrDefault();
                }

            }
        }

        /// <summary>
        /// 根据品种及对应的子品种代码加载数据源
        /// </summary>
        /// <param name="variety"></param>
        private void LoadSubVarietyByParent(ChildNodeItem variety)
        {
            // The old collection is emptied first, so a null variety leaves the grid bound to an
            // empty list.
            SubVarietyDataSource.Clear();
            if (variety != null && vrtyLimitLocalList != null)
            {
                IEnumerable<VrtyLimitModel> col = vrtyLimitLocalList.Where(p => p.ParentCodeId == variety.CodeId);
                // The new collection holds the same VrtyLimitModel objects as vrtyLimitLocalList,
                // so edits in the grid change the rows that save reads.
                SubVarietyDataSource = new ObservableCollection<VrtyLimitModel>(col);
            }
        }

        /// <summary>
        /// 重置事件
        /// </summary>
        private void OnReSetAction()
        {
            try
            {

                // Only the varieties listed now lose their visible mark; the marks on the tree
                // nodes in IndustryDataSource are left as they are.
                if (VarietyDataSource != null)
                {
                    foreach (ChildNodeItem varietyItem in VarietyDataSource)
                    {
                        varietyItem.IsVisible = System.Windows.Visibility.Hidden;
                    }
                }
                if (SubVarietyDataSource != null)
                {
                    foreach (VrtyLimitModel model in SubVarietyDataSource)
                    {
                        // Limits are set to null rather than an empty string, and save passes that
                        // null on as it is.
                        model.BearPosQotTNum = null;
                        model.BullPosQotTNum = null;
                    }
                }

                // This clears the rows of varieties that are not on screen as well, so reset and
                // then save removes every limit for the trader.
                foreach (VrtyLimitModel model in vrtyLimitLocalList)
                {
                    model.BearPosQotTNum = null;
                    model.BullPosQotTNum = null;
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "重置最大持仓限额失败", new ExceptonMessageWindow());
            }
        }

        ///  <summary>
        ///  保存事件
        ///  </summary>
		private void OnSaveAction()
        {
            try
            {
                //保存数据的实体类
                List<VrtyLimitGropVo> list = new List<VrtyLimitGropVo>();
                //通过本地的数据源去检验
                foreach (VrtyLimitModel model in vrtyLimitLocalList)
                {
                    // Every local row is sent, including rows with null values, so the service
                    // receives the full set and not only the changed rows.
                    VrtyLimitGropVo vo = new VrtyLimitGropVo();
                    vo.CmdtyARVrtyID = model.CmdtyARVrtyID;
                    vo.BullPosQotTNum = model.BullPosQotTNum;
                    vo.BearPosQotTNum = model.BearPosQotTNum;
                    list.Add(vo);
                }

                //调用服务层 保存最大持仓
                positionLimitBllService.SavePositionLimit(entpOprID, list);

                //关闭窗口
                this.Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                // Any failure in building or saving keeps the dialog open, because DialogResult is
                // set only after SavePositionLimit returns.
                ExManager.ProcessException(ex, "重置最大持仓限额失败", new ExceptonMessageWindow());
            }
        }

        ///  <summary>
        ///  关闭窗口
        ///  </summary>
		private void OnCloseAction()
        {
            // Closes without setting DialogResult, so a caller that opened the dialog modally sees
            // it as not accepted.
            this.Window.Close();
        }

    }
}
