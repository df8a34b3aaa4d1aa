/*
 * Backs a bond code search box. FilterBySearchText2 hands the typed text to GetDataSource, which
 * calls SelectA0541H004 once the text has more than two characters and turns each ZQGrp entry into
 * a SearchListItem. Each search clears DisplayValue and ID, and OnSelectItem2 sets them from the
 * chosen item without raising any callback.
 */
using System;
using System.Collections.Generic;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Frame.CommonControl;
using Allemex.Core.Logger;
using Allemex.Core.Ex;



namespace Velritor.Plugin.Bond.ViewModel
{
    public class BondCodeSearchControlViewModel : SearchControlViewModel
    {
        private IFirstHalfBllService service = new FirstHalfBllService();

        public string DisplayValue { get; set; }
        public string ID { get; set; }


        protected override List<SearchListItem> FilterBySearchText2(string searchText)
        {
            return GetDataSource(searchText);
        }


        public override void OnSelectItem2(SearchListItem item)
        {
            this.DisplayValue = item.DisplayValue;
            this.ID = item.Id;
        }


        private List<SearchListItem> GetDataSource(string code)
        {
            // Cleared on each search so text typed after a choice carries no earlier ID.
            this.DisplayValue = null;
            this.ID = null;

            List<SearchListItem> dataSource = new List<SearchListItem>();

            // Null text, or text of up to two characters, returns an empty list with no service
            // call.
            if (code?.Length > 2)
            {
                try
                {                    
                    var response = service.SelectA0541H004(code);
                    if (response != null)
                    {
                        // A response without ZQGrp entries yields an empty list.
                        if (response.ZQGrp?.Count > 0)
                        {
                            foreach (var x in response.ZQGrp)
                            {
                                SearchListItem item = new SearchListItem();
                                item.Id = x.FnMkImtECD;
                                item.DisplayValue = x.BondCd;
                                item.KeyWord = x.MktCd;
                                // The suffix is "." followed by the market name looked up from
                                // MktCd under ParamKeys.Mkt_Cd.
                                item.Suffix = "." + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Mkt_Cd, x.MktCd);
                                dataSource.Add(item);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the message window is shown and the rows gathered so far are
                    // returned.
                    ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
                }
            }

            return dataSource;
        }
    }
}
