/*
 * Holds the state of one bond reminder-type row: the type id and display value, two notification
 * flags, and two linked multi-selections, bond type codes and issuers. The issuer choices depend
 * on the chosen bond codes. When the property-change hook reports SelectedBondTpCds, the issuer
 * data source is rebuilt from BondParam for every selected code, and the issuer selection is
 * cleared. The Set* helpers turn lists of plain codes or issuer ids back into selections of the
 * matching source objects, or select everything. Because a change of bond codes wipes the issuer
 * selection, bond codes have to be restored before issuers.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541H018;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 债券提醒类型model
    /// </summary>
    public class BondRmndrTpModel : BaseObservableObject
    {
        #region 私有字段

        /// <summary>
        /// 提醒类型
        /// </summary>
        private string rmndrTpId;

        /// <summary>
        /// 提醒类型值
        /// </summary>
        private string rmndrTpVal;

        /// <summary>
        /// 短信提醒标志
        /// </summary>
        private bool shortMsgFlag;

        /// <summary>
        /// 系统提醒标志
        /// </summary>
        private bool systemAlterFlag;

        /// <summary>
        /// 标准券子品种源
        /// </summary>
        private ObservableCollection<Param> bondTpCdDataSource;

        /// <summary>
        /// 标准券子品种列表
        /// </summary>
        private ObservableCollection<object> selectedBondTpCds;

        /// <summary>
        /// 发行人列表
        /// </summary>
        private ObservableCollection<object> selectedIssueIns;

        /// <summary>
        /// 竞价播报可见性control属性
        /// </summary>
        private Visibility bidBroadcastVisibility = Visibility.Collapsed;

        /// <summary>
        /// 发行人数据源
        /// </summary>
        private ObservableCollection<IssueInsEx> issueInsDataSource = new ObservableCollection<IssueInsEx>();

        #endregion 私有字段

        #region 属性

        /// <summary>
        /// 提醒类型
        /// </summary>
        public string RmndrTpId
        {
            get
            {
                return rmndrTpId;
            }
            set
            {
                Set(() => RmndrTpId, ref rmndrTpId, value);
            }
        }

        /// <summary>
        /// 提醒类型值
        /// </summary>
        public string RmndrTpVal
        {
            get
            {
                return rmndrTpVal;
            }
            set
            {
                Set(() => RmndrTpVal, ref rmndrTpVal, value);
            }
        }

        /// <summary>
        /// 短信提醒标志
        /// </summary>
        public bool ShortMsgFlag
        {
            get
            {
                return shortMsgFlag;
            }
            set
            {
                Set(() => ShortMsgFlag, ref shortMsgFlag, value);
            }
        }

        /// <summary>
        /// 系统提醒标志
        /// </summary>
        public bool SystemAlterFlag
        {
            get
            {
                return systemAlterFlag;
            }
            set
            {
                Set(() => SystemAlterFlag, ref systemAlterFlag, value);
            }
        }

        /// <summary>
        /// 标准券子品种源
        /// </summary>
        public ObservableCollection<Param> BondTpCdDataSource
        {
            get
            {
                return bondTpCdDataSource;
            }
            set
            {
                // Replacing this source does not touch SelectedBondTpCds, so a selection made
                // earlier still holds items from the previous source.
                Set(() => BondTpCdDataSource, ref bondTpCdDataSource, value);
            }
        }

        /// <summary>
        /// 标准券子品种列表
        /// </summary>
        public ObservableCollection<object> SelectedBondTpCds
        {
            get
            {
                return selectedBondTpCds;
            }
            set
            {
                // The issuer refresh in PropertyChangedEx keys on this property's name, so it
                // follows assignments through this setter. Adding items to or removing them from
                // the current instance does not pass through here.
                Set(() => SelectedBondTpCds, ref selectedBondTpCds, value);
            }
        }

        /// <summary>
        /// 发行人数据源
        /// </summary>
        public ObservableCollection<IssueInsEx> IssueInsDataSource
        {
            get
            {
                // The field starts as an empty collection, so the in-place clear in
                // OnSelectedBondTpCdChanged has an instance to work on even before any bond code
                // is chosen.
                return issueInsDataSource;
            }
            set
            {
                Set(() => IssueInsDataSource, ref issueInsDataSource, value);
            }
        }

        /// <summary>
        /// 发行人列表
        /// </summary>
        public ObservableCollection<object> SelectedIssueIns
        {
            get
            {
                return selectedIssueIns;
            }
            set
            {
                Set(() => SelectedIssueIns, ref selectedIssueIns, value);
            }
        }

        /// <summary>
        /// 竞价播报可见性control属性
        /// </summary>
        public Visibility BidBroadcastVisibility
        {
            get
            {
                // Starts as Collapsed, and nothing in this class changes it.
                return bidBroadcastVisibility;
            }
            set
            {
                Set(() => BidBroadcastVisibility, ref bidBroadcastVisibility, value);
            }
        }

        #endregion 属性

        #region protected方法

        /// <summary>
        /// 属性改变处理
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void PropertyChangedEx(string propertyName)
        {
            // Compared against a literal name, so only this property triggers a reaction. Renaming
            // the property without updating the string stops the issuer refresh.
            if (propertyName == "SelectedBondTpCds")
            {
                OnSelectedBondTpCdChanged();
            }
        }

        #endregion protected方法

        #region public方法

        /// <summary>
        /// 设置选中标准券子品种
        /// </summary>
        /// <param name="bondTpCdsList"></param>
        public void SetSelectedBondTpCds(List<string> bondTpCdsList)
        {
            //选中指定的品种代码
            if (bondTpCdsList != null && bondTpCdsList.Count > 0 && BondTpCdDataSource != null && BondTpCdDataSource.Count > 0)
            {
                // Reached only when both the code list and the source have entries; otherwise the
                // current selection is left as it was, not cleared. A fresh collection is built,
                // so the assignment below passes a new instance through the setter.
                ObservableCollection<object> selectBondTpCds = new ObservableCollection<object>();
                foreach (var selectVal in bondTpCdsList)
                {
                    // Matches on ParVal and takes the first hit. Example: with source ParVals {A,
                    // B} and input {B, X, B}, the selection is [item B, item B]; X is skipped and
                    // the duplicate is kept.
                    var selectItem = BondTpCdDataSource.FirstOrDefault(p => p.ParVal == selectVal);
                    if (selectItem != null)
                    {
                        selectBondTpCds.Add(selectItem);
                    }
                }

                // Assigned even when nothing matched, so unknown codes replace the previous
                // selection with an empty one.
                SelectedBondTpCds = selectBondTpCds;
            }
        }

        /// <summary>
        /// 选择所有标准券品种
        /// </summary>
        public void SetSelectedAllBondTpCds()
        {
            //选中全部品种代码
            if (BondTpCdDataSource != null && BondTpCdDataSource.Count > 0)
            {
                // Copies every source item in source order. Nothing happens when the source is
                // null or empty.
                ObservableCollection<object> selectBondTpCds = new ObservableCollection<object>();
                foreach (var selectItem in BondTpCdDataSource)
                {
                    selectBondTpCds.Add(selectItem);
                }
                SelectedBondTpCds = selectBondTpCds;
            }
        }

        /// <summary>
        /// 设置发行人
        /// </summary>
        /// <param name="issueInsList"></param>
        public void SetSelectedIssueInss(List<string> issueInsList)
        {
            //选中指定的发行人
            if (issueInsList != null && issueInsList.Count > 0 && IssueInsDataSource != null && IssueInsDataSource.Count > 0)
            {
                ObservableCollection<object> selectIssueInss = new ObservableCollection<object>();
                foreach (var selectVal in issueInsList)
                {
                    // The issuer source can hold the same issuer once per bond code, so
                    // FirstOrDefault picks the entry listed under the first code that has it.
                    var selectItem = IssueInsDataSource.FirstOrDefault(p => p.IssuInsId == selectVal);
                    if (selectItem != null)
                    {
                        selectIssueInss.Add(selectItem);
                    }
                }
                // As with bond codes, an input with no matches still replaces the selection with
                // an empty collection.
                SelectedIssueIns = selectIssueInss;
            }
        }

        /// <summary>
        /// 选择发行人
        /// </summary>
        public void SetSelectedAllIssueInss()
        {
            //选中全部发行人
            if (IssueInsDataSource != null && IssueInsDataSource.Count > 0)
            {
                // Selects every entry, including repeated issuer entries that were created for
                // different bond codes.
                ObservableCollection<object> selectIssueInss = new ObservableCollection<object>();
                foreach (var selectItem in IssueInsDataSource)
                {
                    selectIssueInss.Add(selectItem);
                }

                SelectedIssueIns = selectIssueInss;
            }
        }

        #endregion public方法

        #region private

        /// <summary>
        /// 标准资子品种改变
        /// </summary>
        private void OnSelectedBondTpCdChanged()
        {
            try
            {
                // A non-empty selection rebuilds the issuer source. A null or empty one clears it
                // in place.
                if (SelectedBondTpCds != null && SelectedBondTpCds.Count > 0)
                {
                    //获取标准资子品种改变后,可选择的发行人列表
                    ObservableCollection<IssueInsEx> ieList = new ObservableCollection<IssueInsEx>();
                    // Each selected entry is cast to Param. An entry of another type throws before
                    // the assignment below, so the issuer source and the issuer selection stay as
                    // they were, and the exception is only logged.
                    foreach (Param bondTpCd in SelectedBondTpCds)
                    {
                        // Issuers are looked up per code; a null or empty result adds nothing for
                        // that code.
                        var issueInsList = Allemex.Common.FnmktParam.BondParam.Instance.GetIssueInsByBondTpCd(bondTpCd.ParVal);
                        if (issueInsList != null && issueInsList.Count > 0)
                        {
                            foreach (var issueIns in issueInsList)
                            {
                                // The bond code is stored on each entry. Example: if codes A and B
                                // both list issuer I, the source gets two entries for I, one
                                // tagged A and one tagged B.
                                IssueInsEx ti = new IssueInsEx
                                {
                                    BondTpCd = bondTpCd.ParVal,
                                    IssuInsId = issueIns.IssuInsId,
                                    IssuInstNm = issueIns.IssuInstNm,
                                    IssuInstShrtNm = issueIns.IssuInstShrtNm
                                };

                                ieList.Add(ti);
                            }
                        }
                    }

                    // Replaces the source with a new collection, whereas the empty branch clears
                    // the existing instance instead.
                    IssueInsDataSource = ieList;
                }
                else
                {
                    IssueInsDataSource.ObservableCollectionSafeClear();
                }

                // Runs in both branches, so any change of bond codes drops the issuer selection,
                // even issuers that are still valid under the new codes.
                SelectedIssueIns.ObservableCollectionSafeClear();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; nothing is rethrown to whoever changed the
                // property.
                LogHelper.Error(ex);
            }
        }

        #endregion private
    }
}
