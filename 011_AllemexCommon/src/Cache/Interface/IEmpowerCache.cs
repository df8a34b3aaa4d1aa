/*
 * Extends ICache with two reads over Limit data: a list keyed by product id, and a list of product
 * id strings.
 */
using System.Collections.Generic;
using Allemex.Common.Cache.Model;

namespace Allemex.Common.Cache.Interface
{
    public interface IEmpowerCache : ICache
    {
        /// <summary>
        /// //交易员授权管理： 获取交易员额度集合
        /// </summary>
        /// <returns>额度list</returns>
        List<Limit> GetLimitGrp(string pdId);

        //获取当前有交易员额度的产品Id
        List<string> GetEmpowerProductIds();
    }
}
