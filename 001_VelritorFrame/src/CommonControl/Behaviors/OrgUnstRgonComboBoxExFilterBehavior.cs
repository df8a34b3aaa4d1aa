/*
 * Filters and resolves ComboBoxEx items of type BRVo by either BlngLv1BrInsID or
 * BlgLv1BrInsChnShtNm, ignoring case. SearchTextFilter decides whether one item matches the typed
 * text. LostFocusSrchTxt decides, when focus leaves the box, whether the text is acceptable. If
 * nothing is selected yet, it also selects the BlngLv1BrInsID of an item whose id or name equals
 * the text.
 */
using Allemex.Communication.VO.P8.A0651S031;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Frame.CommonControl.Behaviors
{
    public class OrgUnstRgonComboBoxExFilterBehavior : AbstComboBoxExFilterBehavior
    {
        public OrgUnstRgonComboBoxExFilterBehavior()
        {
            // Substring matching is the default; the start-with branch runs only if
            // IsStartWithFilter is later set to true.
            IsStartWithFilter = false;
        }
        public override bool SearchTextFilter(string searchText, object param)
        {
            BRVo trustBrVo = param as BRVo;
            bool result = false;
            // An item that is not a BRVo, or that has both fields null, never matches.
            if (trustBrVo != null)
            {
                if(trustBrVo.BlngLv1BrInsID != null|| trustBrVo.BlgLv1BrInsChnShtNm != null)
                {
                    if (IsStartWithFilter)
                    {
                        if ((trustBrVo.BlgLv1BrInsChnShtNm != null && trustBrVo.BlgLv1BrInsChnShtNm.StartsWith(searchText, System.StringComparison.InvariantCultureIgnoreCase)) || (trustBrVo.BlngLv1BrInsID != null && trustBrVo.BlngLv1BrInsID.StartsWith(searchText, System.StringComparison.InvariantCultureIgnoreCase)))
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // Both sides are upper-cased, so the search "ab" matches the name "xABy".
                        if ((trustBrVo.BlgLv1BrInsChnShtNm != null && trustBrVo.BlgLv1BrInsChnShtNm.ToUpper().Contains(searchText.ToUpper())) || (trustBrVo.BlngLv1BrInsID != null && trustBrVo.BlngLv1BrInsID.ToUpper().Contains(searchText.ToUpper())))
                            result = true;
                    }
                }
            }
            return result;
        }

        public override bool LostFocusSrchTxt(string searchText, IEnumerable dataSource, ComboBoxEx comboBoxEx)
        {
            IList<BRVo> items = dataSource as IList<BRVo>;
            bool result = false;
            // If dataSource is not an IList<BRVo>, or is empty, the result is false even when a
            // value is already selected.
            if (items != null && items.Count > 0)
            {
                // Text is resolved only when nothing is selected; an existing selection counts as
                // valid without checking the text. Example: with no selection and searchText
                // "abc", an item whose id is "ABC" is found and its id becomes SelectedValue.
                if (comboBoxEx.SelectedValue == null || comboBoxEx.SelectedValue.ToString() == string.Empty)
                {
                    BRVo item = items.FirstOrDefault(b => (b.BlngLv1BrInsID != null && b.BlngLv1BrInsID.ToUpper() == searchText.ToUpper()) || (b.BlgLv1BrInsChnShtNm != null && b.BlgLv1BrInsChnShtNm.ToUpper() == searchText.ToUpper()));
                    if (item != null)
                    {
                        result = true;
                        comboBoxEx.SelectedValue = item.BlngLv1BrInsID;
                    }
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
