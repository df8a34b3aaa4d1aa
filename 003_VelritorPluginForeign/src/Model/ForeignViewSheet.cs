/*
 * Describes one sheet entry with an id, a name and checked and edit flags that notify bound views
 * through Set, plus ViewType, Sort and a ccyid list held as plain auto-properties.
 */
namespace Velritor.Plugin.Foreign.Model
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using GalaSoft.MvvmLight;

    public class ForeignViewSheet : ObservableObject
    {
        private string sheetId;
        private string sheetname;
        private bool sheetischecked;
        private bool sheetisedit;

        public string SheetID
        {
            get { return sheetId; }
            set
            {
                // Set stores the value and notifies only when it differs from sheetId.
                this.Set(() => SheetID, ref sheetId, value);
            }
        }

        public string SheetName
        {
            get { return sheetname; }
            set
            {
                this.Set(() => SheetName, ref sheetname, value);
            }
        }

        public bool SheetIsChecked
        {
            get { return sheetischecked; }
            set
            {
                this.Set(() => SheetIsChecked, ref sheetischecked, value);
            }
        }

        public string ViewType { get; set; }

        /// <summary>
        /// Sort is an int that defaults to 0 and raises no change notification.
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// Replacing or editing this List raises no notification of any kind.
        /// </summary>
        public List<string> ccyid { get; set; }

        public bool SheetIsEdit
        {
            get { return sheetisedit; }
            set
            {
                this.Set(() => SheetIsEdit, ref sheetisedit, value);
            }
        }
    }
}
