/*
 * Filters currency-pair items (CCYPAIRVo) by their CcyPairEngShtNm. The constructor turns off
 * IsStartWithFilter, so typed text matches anywhere in the name, ignoring case. On focus loss, the
 * text is kept only when some item's name equals it exactly.
 */
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace Velritor.Frame.CommonControl.Behaviors
{
    /// <summary>
    /// 货币对下拉框过滤
    /// </summary>
    public class CCYComboBoxExFilterBehavior : AbstComboBoxExFilterBehavior
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public CCYComboBoxExFilterBehavior()
        {
            // false selects the substring branch in SearchTextFilter.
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
            // Items that are not CCYPAIRVo, or whose name is null, return true and stay visible
            // under any text.
            var tempVo = param as CCYPAIRVo;
            if (tempVo != null && tempVo.CcyPairEngShtNm != null)
            {
                if (IsStartWithFilter)
                {
                    // A culture-invariant, case-ignoring prefix test.
                    return (tempVo.CcyPairEngShtNm).StartsWith(searchText, StringComparison.InvariantCultureIgnoreCase);
                }
                else
                {
                    // Both sides are upper-cased with the current culture before Contains, so "jp"
                    // matches "USDJPY".
                    return (tempVo.CcyPairEngShtNm).ToUpper().Contains(searchText.ToUpper());
                }

            }

            return true;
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
            // An ItemsSource that is not an IList<CCYPAIRVo> returns false, so the base clears the
            // text.
            var nameList = dataSource as IList<CCYPAIRVo>;

            if (nameList != null)
            {
                // The comparison is case-sensitive and ignores the current selection, so "usdjpy"
                // does not match "USDJPY" and the text is cleared.
                return nameList.Any(b => b.CcyPairEngShtNm == searchText);
            }

            return false;
        }

    }
}
