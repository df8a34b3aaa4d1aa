/*
 * Filters and validates plain string items in a ComboBoxEx: display filtering uses a
 * case-insensitive substring match, and focus loss requires exact, case-sensitive equality.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Frame.CommonControl.Behaviors
{
    public class StrComboBoxExFilterBehavior : AbstComboBoxExFilterBehavior
    {
        public override bool SearchTextFilter(string searchText, object param)
        {
            string str = param as string;
            // Null, empty or whitespace items never match, whatever the search text.
            return (!string.IsNullOrWhiteSpace(str)) && str.ToUpper().Contains(searchText.ToUpper());
        }

        public override bool LostFocusSrchTxt(string searchText, IEnumerable dataSource, ComboBoxEx comboBoxEx)
        {
            IList<string> items = dataSource as IList<string>;
            return items != null && items.Any(b => b == searchText);
        }
    }
}
