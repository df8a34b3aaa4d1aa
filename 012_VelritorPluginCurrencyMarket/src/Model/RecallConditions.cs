/*
 * Carries the selected OrderListModel rows as one list, on top of BaseModel.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    public class RecallConditions: BaseModel
    {
        /// <summary>
        /// 选中订单列
        /// </summary>
        public List<OrderListModel> OrdrGrp { get; set; }
    }
}
