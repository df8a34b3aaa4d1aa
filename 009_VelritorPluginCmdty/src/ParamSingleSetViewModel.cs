/*
 * Drives a dialog that edits one kind of per-variety trading parameter, chosen by the
 * EnumParamSetSingleType passed to the constructor. ParamSetDataSource, the rows to edit, and
 * ParamSetBase, which saves them, are expected to be set before the view loads. On load,
 * industries from NodeItemCache are copied into IndustryDataSource and the first one is selected.
 * That selection cascades through the SelectIndustryItem and SelectVarietyItem setters into
 * VarietyDataSource and then into SubVarietyDataSource, which holds the rows whose ParentCodeId
 * matches the chosen variety. Confirm validates every row for the current type and saves the whole
 * list through ParamSetBase.UpdateParam; reset overwrites one field on every row with a fixed
 * value and saves at once.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.Cache;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551C459;
using Allemex.Communication.VO.P8.A0551C460;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 参数设置视图模型;
    /// </summary>
    public class ParamSingleSetViewModel : BaseViewModel
    {
        #region Field
        /// <summary>
        /// 参数设置类型
        /// </summary>
        private EnumParamSetSingleType paramSetType;
        /// <summary>
        /// Rows being edited. This is a plain List whose setter raises no change event, so it must
        /// be assigned before ViewLoaded, because the sub-variety filter reads it only when a
        /// variety is selected.
        /// </summary>
        private List<ParamSetModel> paramSetDataSource = new List<ParamSetModel>();

        private string formTitle;
        private ObservableCollection<Param> offsetDataSource = new ObservableCollection<Param>();
        private ObservableCollection<ChildNodeItem> industryDataSource = new ObservableCollection<ChildNodeItem>();
        private ObservableCollection<ChildNodeItem> varietyDataSource = new ObservableCollection<ChildNodeItem>();
        private ObservableCollection<ParamSetModel> subVarietyDataSource = new ObservableCollection<ParamSetModel>();

        /// <summary>
        /// Each of the four Visibility fields belongs to exactly one EnumParamSetSingleType value;
        /// SetVisibleByType leaves at most one of them Visible.
        /// </summary>
        private Visibility isShowDefaultNumber;

        private Visibility isShowOfferOrder;

        private Visibility isShowSingleUpperLimit;

        private Visibility isShowTolerateNum;

        private ChildNodeItem selectIndustryItem;

        private ChildNodeItem selectVarietyItem;

        private ICommand confirmCommand;

        private ICommand cancelCommand;

        private ICommand reSetCommand;
        #endregion

        #region Property
        /// <summary>
        /// 参数设置 父类;
        /// </summary>
        public ParamSetViewModel ParamSetBase { get; set; }
        /// <summary>
        /// 修改数据源
        /// </summary>
        public List<ParamSetModel> ParamSetDataSource
        {
            get
            {
                return paramSetDataSource;
            }
            set
            {
                // Assigning here does not refresh SubVarietyDataSource; the new list is seen only
                // at the next variety selection.
                paramSetDataSource = value;
            }
        }

        /// <summary>
        /// 窗体标题
        /// </summary>
        public string FormTitle
        {
            get { return formTitle; }
            set
            {
                Set(() => FormTitle, ref formTitle, value);
            }
        }

        /// <summary>
        /// 默认交易手数可见性
        /// </summary>
        public Visibility IsShowDefaultNumber
        {
            get { return isShowDefaultNumber; }
            set
            {
                Set(() => IsShowDefaultNumber, ref isShowDefaultNumber, value);
            }
        }

        public Visibility IsShowOfferOrder
        {
            get { return isShowOfferOrder; }
            set
            {
                Set(ref isShowOfferOrder, value);
            }
        }

        public Visibility IsShowSingleUpperLimit
        {
            get { return isShowSingleUpperLimit; }
            set
            {
                Set(ref this.isShowSingleUpperLimit, value);
            }
        }

        public Visibility IsShowTolerateNum
        {
            get { return isShowTolerateNum; }
            set
            {
                Set(ref isShowTolerateNum, value);
            }
        }

        /// <summary>
        /// 平仓顺序数据源
        /// </summary>
        public ObservableCollection<Param> OffsetDataSource
        {
            get
            {
                return offsetDataSource;
            }
            set
            {
                Set(() => OffsetDataSource, ref offsetDataSource, value);
            }
        }

        /// <summary>
        /// 行业数据源
        /// </summary>
        public ObservableCollection<ChildNodeItem> IndustryDataSource
        {
            get
            {
                return industryDataSource;
            }
            set
            {
                Set(() => IndustryDataSource, ref industryDataSource, value);
            }
        }

        /// <summary>
        /// 品种数据源
        /// </summary>
        public ObservableCollection<ChildNodeItem> VarietyDataSource
        {
            get
            {
                return varietyDataSource;
            }
            set
            {
                Set(() => VarietyDataSource, ref varietyDataSource, value);
            }
        }

        /// <summary>
        /// 子品种数据源
        /// </summary>
        public ObservableCollection<ParamSetModel> SubVarietyDataSource
        {
            get
            {
                return subVarietyDataSource;
            }
            set
            {
                Set(() => SubVarietyDataSource, ref subVarietyDataSource, value);
            }
        }

        /// <summary>
        /// 选择行业
        /// </summary>
        public ChildNodeItem SelectIndustryItem
        {
            get { return selectIndustryItem; }
            set
            {
                Set(ref selectIndustryItem, value);
                // Runs after Set even when the value did not change, so reselecting the same
                // industry still rebuilds the variety list, and that rebuild may in turn set
                // SelectVarietyItem.
                LoadVarietyByIndustry(selectIndustryItem);
            }
        }

        /// <summary>
        /// 选择品种（父）
        /// </summary>
        public ChildNodeItem SelectVarietyItem
        {
            get { return selectVarietyItem; }
            set
            {
                Set(ref selectVarietyItem, value);
                // Likewise runs on every assignment and rebuilds SubVarietyDataSource from
                // ParamSetDataSource for the new variety; a null variety leaves the collection
                // empty.
                LoadSubVarietyByParent(selectVarietyItem);
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                // Created on first access and then cached, so every binding gets the same command
                // instance.
                if (confirmCommand == null)
                {
                    confirmCommand = new RelayCommand(OnConfirmAction);
                }
                return confirmCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    cancelCommand = new RelayCommand(OnCancelAction);
                }
                return cancelCommand;
            }
        }

        public ICommand ReSetCommand
        {
            get
            {
                if (reSetCommand == null)
                {
                    reSetCommand = new RelayCommand(OnReSetAction);
                }
                return reSetCommand;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数;
        /// </summary>
        /// <param name="paramSetType"></param>
        /// <param name="title"></param>
        public ParamSingleSetViewModel(EnumParamSetSingleType paramSetType, string title)
        {
            this.paramSetType = paramSetType;
            // FormTitle feeds the bindable title and Title is the base view model's; both get the
            // same text.
            this.FormTitle = title;
            this.Title = title;
            // Visibility depends only on paramSetType, which never changes after this point, so it
            // is set once here.
            SetVisibleByType();
            // The first option's ParVal "1" is the value OnReSetAction writes for the OfferOrder
            // type, so a reset selects 后开先平.
            OffsetDataSource.Add(new Param() { ParmNm = "后开先平", ParVal = "1" });
            OffsetDataSource.Add(new Param() { ParmNm = "先开先平", ParVal = "0" });
        }
        #endregion

        #region Override Interface
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Must run before the selection below; otherwise IndustryDataSource is still empty and
            // FirstOrDefault yields null. Selecting the first industry cascades: its varieties
            // fill VarietyDataSource, the first variety is selected, and that variety's rows fill
            // SubVarietyDataSource.
            InitIndustryVarietyDataSource();
            SelectIndustryItem = IndustryDataSource.FirstOrDefault();
        }

        #endregion

        #region Method
        private void SetVisibleByType()
        {
            // All four are collapsed first so that only the one matching paramSetType ends up
            // Visible; a type without a case leaves all four collapsed.
            IsShowDefaultNumber = Visibility.Collapsed;
            IsShowOfferOrder = Visibility.Collapsed;
            IsShowSingleUpperLimit = Visibility.Collapsed;
            IsShowTolerateNum = Visibility.Collapsed;
            switch (this.paramSetType)
            {
                case EnumParamSetSingleType.DefaultNumber:
                    IsShowDefaultNumber = Visibility.Visible;
                    break;
                case EnumParamSetSingleType.OfferOrder:
                    IsShowOfferOrder = Visibility.Visible;
                    break;
                case EnumParamSetSingleType.SingleUpperLimit:
                    IsShowSingleUpperLimit = Visibility.Visible;
                    break;
                case EnumParamSetSingleType.TolerateNum:
                    IsShowTolerateNum = Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 加载行业和品种数据
        /// </summary>
        private void InitIndustryVarietyDataSource()
        {
            try
            {
                // Cache items are copied into new ChildNodeItem objects instead of being added
                // directly, so the dialog's lists do not hold the cache's own instances.
                List<ChildNodeItem> industryItemList = NodeItemCache.Instance.GetNodeItem();
                foreach (ChildNodeItem item in industryItemList)
                {
                    ChildNodeItem industryItem = new ChildNodeItem();
                    industryItem.CodeName = item.CodeName;
                    industryItem.CodeId = item.CodeId;
                    // The industry is added before its children are copied. An industry whose
                    // ChildNodes is null gets no ChildNodes list and later yields no varieties.
                    IndustryDataSource.Add(industryItem);
                    if (item.ChildNodes != null)
                    {
                        industryItem.ChildNodes = new ObservableCollection<ChildNodeItem>();
                        foreach (ChildNodeItem varietyItem in item.ChildNodes)
                        {
                            ChildNodeItem variety = new ChildNodeItem();
                            // ParentCodeId records the owning industry, and each variety starts
                            // Collapsed.
                            variety.ParentCodeId = item.CodeId;
                            variety.CodeName = varietyItem.CodeName;
                            variety.CodeId = varietyItem.CodeId;
                            variety.IsVisible = Visibility.Collapsed;
                            industryItem.ChildNodes.Add(variety);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through ExManager and loading stops there; industries
                // added before the failure stay in IndustryDataSource.
                ExManager.ProcessException(ex, "加载行业和品种失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 加载品种
        /// </summary>
        private void LoadVarietyByIndustry(ChildNodeItem industry)
        {
            // Cleared first so the list never mixes the varieties of two industries.
            VarietyDataSource.Clear();
            // For a null industry, or one without ChildNodes, the list stays empty, and
            // SelectVarietyItem and SubVarietyDataSource keep their previous values.
            if (industry != null && industry.ChildNodes != null)
            {
                foreach (ChildNodeItem item in industry.ChildNodes)
                {
                    // The new copies carry only CodeName and CodeId, which is all the sub-variety
                    // filter reads.
                    ChildNodeItem variety = new ChildNodeItem();
                    variety.CodeName = item.CodeName;
                    variety.CodeId = item.CodeId;
                    VarietyDataSource.Add(variety);
                }
                //将默认展示的值重新赋值，是为了重新加载子品种
                if (SelectVarietyItem == null || !VarietyDataSource.Contains(SelectVarietyItem))
                {
                    // The first variety of the rebuilt list is chosen whenever the current
                    // selection is not in that list.
                    SelectVarietyItem = VarietyDataSource.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// 加载子品种
        /// </summary>
        private void LoadSubVarietyByParent(ChildNodeItem variety)
        {
            // Clearing the current collection first empties the view even when no replacement
            // follows, for example when the variety is null.
            SubVarietyDataSource.Clear();
            if (variety != null && ParamSetDataSource != null)
            {
                // Example: a variety with CodeId "A" shows only the rows whose ParentCodeId is
                // "A"; if there are no such rows, the grid is empty.
                IEnumerable<ParamSetModel> param = ParamSetDataSource.Where(p => p.ParentCodeId == variety.CodeId);
                // A new collection is assigned instead of filling the old one, and the property's
                // Set raises PropertyChanged so the bound grid switches to the new collection.
                SubVarietyDataSource = new ObservableCollection<ParamSetModel>(param);
            }
        }
        #endregion

        #region Command Event
        /// <summary>
        /// Requires ParamSetBase to be set. Validation shows its own messages; if it fails, nothing
        /// is saved and the dialog stays open.
        /// </summary>
        public void OnConfirmAction()
        {
            // Every row of ParamSetDataSource is checked, and the whole list is saved.
            if (ValidateInformation())
            {
                // The success message and the closed dialog only follow a successful UpdateParam.
                if (this.ParamSetBase.UpdateParam(ParamSetDataSource, true))
                {
                    ConfirmMessageBox.Show(GetOpResultShowMessage());
                    // Setting DialogResult closes the dialog and returns true to the ShowDialog
                    // caller.
                    this.Window.DialogResult = true;
                }
            }
        }
        private void OnCancelAction()
        {
            // Closes with false without calling UpdateParam, so nothing is sent for saving.
            this.Window.DialogResult = false;
        }
        private void OnReSetAction()
        {
            // Nothing changes unless the user answers OK.
            if (ConfirmMessageBox.ShowConfirm(GetReSetShowMessage()) == MessageBoxResult.OK)
            {
                // Each reset value lies inside the range its check accepts: "1" is the smallest
                // default count, "999999" the largest single upper limit and "0" the smallest
                // tolerance. Every row of ParamSetDataSource is overwritten, not only the rows of
                // the selected variety.
                if (paramSetType == EnumParamSetSingleType.DefaultNumber)
                {
                    ParamSetDataSource.ForEach(p =>
                    {
                        p.DfaltTnum = "1";
                    });
                }
                else if (paramSetType == EnumParamSetSingleType.OfferOrder)
                {
                    ParamSetDataSource.ForEach(p =>
                    {
                        p.RvsClPstModTpCd = "1";
                    });
                }
                else if (paramSetType == EnumParamSetSingleType.SingleUpperLimit)
                {
                    ParamSetDataSource.ForEach(p =>
                    {
                        p.PerTNumUpLmNum = "999999";
                    });
                }
                else if (paramSetType == EnumParamSetSingleType.TolerateNum)
                {
                    ParamSetDataSource.ForEach(p =>
                    {
                        p.TlrncVal = "0";
                    });
                }
                // The reset list is saved immediately without ValidateInformation, and the dialog
                // stays open. For a type with no branch above, no field changes but the list is
                // still sent.
                if (this.ParamSetBase.UpdateParam(ParamSetDataSource, true))
                {
                    ConfirmMessageBox.Show(GetOpResultShowMessage());
                }
            }
        }
        
        /// <summary>
        /// 校验参数(添加的时候)
        /// </summary>
        /// <returns></returns>
        private bool ValidateInformation()
        {
            // OfferOrder has no check, so it returns true, as does any type without a case.
            bool result = true;
            switch (paramSetType)
            {
                case EnumParamSetSingleType.DefaultNumber:
                    result = CheckDefaultNumber();
                    break;
                case EnumParamSetSingleType.TolerateNum:
                    result = CheckTolerateNum();
                    break;
                case EnumParamSetSingleType.SingleUpperLimit:
                    result = CheckSingleUpperLimit();
                    break;
                default:
                    break;
            }
            return result;
        }

        private bool CheckTolerateNum()
        {
            bool result = true;
            // There is no break: every row is checked, and each failing row shows its own message
            // box, so three bad rows give three boxes.
            foreach (ParamSetModel item in ParamSetDataSource)
            {
                int num = 0;
                // The accepted range is 0 to 99 inclusive. Any text that int.TryParse rejects,
                // such as "", "abc" or "1.5", gets the empty-value message. Example: rows "5",
                // "abc" and "120" show two messages and return false.
                if (int.TryParse(item.TlrncVal, out num))
                {
                    if (num < 0)
                    {
                        ConfirmMessageBox.Show("'容忍值'设置不能小于0.");
                        result = false;
                    }
                    if (num > 99)
                    {
                        ConfirmMessageBox.Show("'容忍值'设置超出最大限制99.");
                        result = false;
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("'容忍值'不能为空.");
                    result = false;
                }
            }
            return result;
        }

        private bool CheckDefaultNumber()
        {
            bool result = true;
            foreach (ParamSetModel item in ParamSetDataSource)
            {
                int num = 0;
                // The accepted range is 1 to 10,000,000 inclusive. Like CheckTolerateNum, this
                // checks every row and shows one message per failing row.
                if (int.TryParse(item.DfaltTnum, out num))
                {
                    if (num < 1)
                    {
                        ConfirmMessageBox.Show("'默认交易手数'设置不能小于1.");
                        result = false;
                    }
                    if (num > 10000000)
                    {
                        ConfirmMessageBox.Show("'默认交易手数'设置超出最大限制.");
                        result = false;
                    }
                }
                else
                {
                    ConfirmMessageBox.Show("'默认交易手数'不能为空.");
                    result = false;
                }
            }
            return result;
        }

        private bool CheckSingleUpperLimit()
        {
            bool result = true;
            foreach (ParamSetModel item in ParamSetDataSource)
            {
                // The initial 999999 is overwritten by TryParse, which sets 0 when parsing fails.
                int num = 999999;
                if (int.TryParse(item.PerTNumUpLmNum, out num))
                {
                    // Only an upper bound is checked: "0" or "-5" passes, "999999" passes and
                    // "1000000" fails.
                    if (num > 999999)
                    {
                        ConfirmMessageBox.Show("'单笔交易量上限'不允许上限值999999.");
                        result = false;
                        // Unlike the other checks, the first failing row ends the loop, so at most
                        // one message is shown.
                        break;
                    }
                }
                else
                {
                    // Text above int.MaxValue, such as "3000000000", also fails TryParse and gets
                    // this message.
                    ConfirmMessageBox.Show("'单笔交易量上限'不能为空.");
                    result = false;
                    break;
                }
            }
            return result;
        }

        private string GetOpResultShowMessage()
        {
            // Starts empty, so a type without a branch gets an empty message.
            string message = string.Empty;
            if (paramSetType == EnumParamSetSingleType.DefaultNumber)
            {
                message = "默认交易手数设置成功.";
            }
            else if (paramSetType == EnumParamSetSingleType.OfferOrder)
            {
                message = "平仓顺序设置成功.";
            }
            else if (paramSetType == EnumParamSetSingleType.SingleUpperLimit)
            {
                message = "单笔交易上限设置成功.";
            }
            else if (paramSetType == EnumParamSetSingleType.TolerateNum)
            {
                message = "容忍值设置成功.";
            }
            return message;
        }

        private string GetReSetShowMessage()
        {
            // Chooses the confirmation text by paramSetType; a type without a branch yields an
            // empty prompt.
            string message = string.Empty;
            if (paramSetType == EnumParamSetSingleType.DefaultNumber)
            {
                message = "确认是否要重置默认交易手数?";
            }
            else if (paramSetType == EnumParamSetSingleType.OfferOrder)
            {
                message = "确认是否要重置平仓顺序?";
            }
            else if (paramSetType == EnumParamSetSingleType.SingleUpperLimit)
            {
                message = "确认是否要重置单笔交易上限?";
            }
            else if (paramSetType == EnumParamSetSingleType.TolerateNum)
            {
                message = "确认是否要重置容忍值?";
            }
            return message;
        }
        #endregion
    }
}
