/*
 * Supplies bond short-name suggestions to a search control. A lookup is made only once the text
 * has two or more characters. Each matching bond becomes a list item, and selecting an item copies
 * its display text and id into the public properties.
 */
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Model;
using Allemex.Communication.VO.P8.A0541H004;
using Allemex.Core.Ex;
using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class BondShortNmSearchControlViewModel : SearchControlViewModel
    {
        private IFirstHalfBllService service = new FirstHalfBllService();  

        protected override List<SearchListItem> FilterBySearchText2(string searchText)
        {
            return GetDataSource(searchText);
        }

        public override void OnSelectItem2(SearchListItem item)
        {
            DisplayValue = item.DisplayValue;
            ID = item.Id;
        }
        /// <summary>
        /// Selects whether the item Id is FnMkImtECD or the short name itself.
        /// </summary>
        public bool IsIdByFnMkImtECD { get; set; }
        public string DisplayValue { get; set; }
        public string ID { get; set; }

        private List<SearchListItem> GetDataSource(string shortName)
        {
            // Every new search clears the previous selection, even when the text is too short to
            // run a query.
            this.DisplayValue = null;
            this.ID = null;
            List<SearchListItem> res = new List<SearchListItem>();
            if (shortName?.Length >= 2)
            {
                try
                {
                    ResponseA0541H004 resp = service.SelectA0541H004ByShortNm(shortName);
                    if (resp != null && (resp.ZQGrp?.Count ?? 0) > 0)
                    {
                        foreach (ZQVo zq in resp.ZQGrp)
                        {
                            SearchListItem item = new SearchListItem();
                            item.Id = this.IsIdByFnMkImtECD ? zq.FnMkImtECD : zq.BondShrtNm;  
                            item.DisplayValue = zq.BondShrtNm;
                            item.KeyWord = zq.MktCd;
                            // The suffix is a dot followed by the parameter name looked up for the
                            // market code.
                            item.Suffix = "." + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.Mkt_Cd, zq.MktCd);
                            res.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is reported, and any items already added are still returned.
                    ExManager.ProcessException(ex, "查询债券简称失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                }
            }
            return res;
        }
    }
}
