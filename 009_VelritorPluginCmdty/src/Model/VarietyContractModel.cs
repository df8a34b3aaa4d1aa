/*
 * Settable data holder with two string ids and a ChildNodeItem list, all null until assigned.
 */
using Allemex.Common.Cache.Model;
using System.Collections.Generic;

namespace Velritor.Plugin.Cmdty.Model
{
    public class VarietyContractModel
    {
        public string IndustryCodeId { get; set; }
        public string VarietyCodeId { get; set; }
        public List<ChildNodeItem> SubSubVarietys { get; set; }
    }
}
