using Allemex.Communication.VO.P8.A0541R008;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Frame.CommonControl.Behaviors
{
    public class CntprComboBoxExFilterBehavior : AbstComboBoxExFilterBehavior
    {
        public CntprComboBoxExFilterBehavior()
        {
            // Counterparties match anywhere in the name.
            this.IsStartWithFilter = false;
        }

        /// <summary>
        /// 搜索文本过滤
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public override bool SearchTextFilter(string searchText, object param)
        {
            // Unlike the currency filter, items of another type or without a name are hidden.
            var tempVo = param as CntprGroup;
            bool isMatch = false;
            if (tempVo != null && tempVo.FnMkTnOpntNm != null)
            {
                if (this.IsStartWithFilter)
                {
                    if (tempVo.FnMkTnOpntNm.StartsWith(searchText, StringComparison.InvariantCultureIgnoreCase))
                    {
                        isMatch = true;
                    }
                }
                else
                {
                    if (tempVo.FnMkTnOpntNm.ToUpper().Contains(searchText.ToUpper()))
                    {
                        isMatch = true;
                    }
                }
            }

            return isMatch;
        }

        /// <summary>
        /// 输入框失去焦点时查询文本
        /// </summary>
        /// <param name="searchText">搜索文本</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="comboBoxEx"> 通用下拉框</param>
        /// <returns>是否输入值为空,为空则为true，不为空则为false</returns> 
        public override bool LostFocusSrchTxt(string searchText, IEnumerable dataSource, ComboBoxEx comboBoxEx)
        {
            // Returns true when a selection already exists, or when nothing is selected yet and a
            // name equals the text ignoring case; that item is then selected by its ID.
            var nameList = dataSource as IList<CntprGroup>;

            bool isMatch = false;
            if (nameList != null && nameList.Count > 0)
            {
                // An existing selection returns true, so the caller keeps the chosen item.
                if (comboBoxEx.SelectedValue == null || comboBoxEx.SelectedValue.ToString() == string.Empty)
                {
                    var entity = nameList.FirstOrDefault(b => b.FnMkTnOpntNm != null && b.FnMkTnOpntNm.ToUpper() == searchText.ToUpper());
                    if (entity != null)
                    {
                        isMatch = true;
                        comboBoxEx.SelectedValue = entity.FnMkTnOpntID;
                    }
                }
                else
                {
                    isMatch = true;
                }
            }

            return isMatch;
        }

    }
}
