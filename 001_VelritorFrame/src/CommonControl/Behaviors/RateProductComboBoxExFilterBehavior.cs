/*
 * Filters and validates ComboBoxEx items of type PDNMPO by their PDNm text. Matching uses
 * substrings by default because the constructor clears IsStartWithFilter.
 */
using Allemex.Communication.VO.P8.A0541MR47;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Frame.CommonControl.Behaviors
{
    public class RateProductComboBoxExFilterBehavior : AbstComboBoxExFilterBehavior
    {
        public RateProductComboBoxExFilterBehavior()
        {
            IsStartWithFilter = false;
        }
        public override bool SearchTextFilter(string searchText, object param)
        {
            PDNMPO po = param as PDNMPO;
            if (po != null && po.PDNm != null)
            {
                if (IsStartWithFilter)
                {
                    return po.PDNm.StartsWith(searchText, System.StringComparison.InvariantCultureIgnoreCase);
                }
                return po.PDNm.ToUpper().Contains(searchText.ToUpper());
            }

            // Items that are not PDNMPO, or that have a null PDNm, pass the filter and stay
            // visible.
            return true;
        }

        public override bool LostFocusSrchTxt(string searchText, IEnumerable dataSource, ComboBoxEx comboBoxEx)
        {
            IList<PDNMPO> items = dataSource as IList<PDNMPO>;
            // Acceptance needs an exact, case-sensitive PDNm match, and this method never changes
            // the selection.
            return items != null && items.Any(b => b.PDNm == searchText);
        }
    }
}
