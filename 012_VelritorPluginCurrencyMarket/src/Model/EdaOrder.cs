/*
 * Wraps OrdrGroup records in a single list property, ccyMktOrdrPoList.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 查询撤销报价订单入参
    /// </summary>
    public class EdaOrder
    {
        public List<OrdrGroup> ccyMktOrdrPoList { get; set; }
    }
}
