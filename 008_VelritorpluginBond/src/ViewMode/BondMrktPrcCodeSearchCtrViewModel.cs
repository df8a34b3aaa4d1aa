/*
 * Supplies a type-ahead bond code search. FilterBySearchText2 passes the typed text to
 * GetDataSource, which queries IBondMrktPriceBllService once the text is longer than two
 * characters and maps each bond to a SearchListItem. GetDataSource clears DisplayValue and ID on
 * every search, so they hold a value only between choosing an item in OnSelectItem2 and the next
 * search. Choosing an item also passes its Remain value, the bond short name, to
 * SelectedItemCallBackAction.
 */
using System;
using System.Collections.Generic;
using Velritor.Plugin.Bond.Bll;
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Core.Logger;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class BondMrktPrcCodeSearchCtrViewModel : SearchControlViewModel
    {
        private IBondMrktPriceBllService service = new BondMrktPriceBllService();

        public BondMrktPrcCodeSearchCtrViewModel()
        {
            this.MaxRowCount = 30;
        }

        public string DisplayValue { get; set; }
        public string ID { get; set; }


        protected override List<SearchListItem> FilterBySearchText2(string searchText)
        {
            return GetDataSource(searchText);
        }


        /// <summary>
        /// 把选中的值，粘在输入框上
        /// </summary>
        /// <param name="item"></param>
        public override void OnSelectItem2(SearchListItem item)
        {
            this.DisplayValue = item.DisplayValue;
            // BondMrktPriceViewModel reads ID as the filter for its price list query, so it holds
            // a value only after a real selection.
            this.ID = item.Id;

            //以下是给债券简称赋值，并回调成功
            if (this.SelectedItemCallBackAction != null)
            {
                // A failing subscriber is only logged, so the selection already stored still
                // stands.
                try
                {
                    this.SelectedItemCallBackAction(item.Remain);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }




        //根据输入内容 发现数据
        private List<SearchListItem> GetDataSource(string code)
        {
            // Cleared on each new search so that text typed after a selection is never paired with
            // the earlier bond's ID.
            this.DisplayValue = null;
            this.ID = null;

            List<SearchListItem> dataSource = new List<SearchListItem>();

            // Null text, or text of up to two characters, returns an empty list without calling
            // the service; for example "12" gives no rows and "123" is queried.
            if (code?.Length > 2)
            {
                try
                {
                    var bondInfos = service.SerachMrkPrcBondInfoByCode(code);
                    if (bondInfos != null && bondInfos.Count > 0)
                    {
                        foreach (var x in bondInfos)
                        {                            
                            SearchListItem item = new SearchListItem();
                            item.Id = x.FnMkImtECD;
                            item.DisplayValue = x.BondCd;
                            item.KeyWord = x.MktCd;
                            item.Suffix = "." + x.FnMkImtShrtNm;
                            // Remain carries the short name to the callback raised in
                            // OnSelectItem2.
                            item.Remain = x.FnMkImtShrtNm;
                            dataSource.Add(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the message window is shown and the list built so far is
                    // returned.
                    ExManager.ProcessException(ex, "查询债券信息失败", new ExceptonMessageWindow());
                }
            }

            return dataSource;
        }



    }
}
