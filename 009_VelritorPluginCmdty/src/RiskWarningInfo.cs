/*
 * A titled warning with a list of text lines, for binding.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty
{
    public class RiskWarningInfo : ObservableObject
    {
        private string _Title;

        public string Title
        {
            get { return _Title; }
            set
            {
                this.Set(()=>this.Title, ref _Title, value);
            }
        }

        /// <summary>
        /// Set notifies only when a different list is assigned. Adding lines to the existing list
        /// raises no change event, since List&lt;string&gt; does not notify.
        /// </summary>
        private List<string> _ContentsList = new List<string>();
        public List<string> ContentsList
        {
            get { return _ContentsList; }
            set
            {
                this.Set(()=>this.ContentsList, ref _ContentsList, value);
            }
        }
    }
}
