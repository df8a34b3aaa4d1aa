/*
 * Extends ICache with ProductInfo lookups at one of the three ProductHierEnum levels: by id, by
 * level, by a list of ProductLimitVO items, and the children of a parent id. Four overloads share
 * the name GetProductByPdId, and C# picks among them by parameter types; the list form with a
 * level also takes seachall, which defaults to false.
 */
using System.Collections.Generic;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET18;

namespace Allemex.Common.Cache.Interface
{
    public interface IProductCache : ICache
    {
        /// <summary>
        /// 接口：A0541ET52-产品类型
        /// </summary>
        /// <param name="hier"></param>
        /// <param name="pdId"></param>
        /// <returns></returns>
        ProductInfo GetProductByPdId(ProductHierEnum hier, string pdId);
        List<ProductInfo> GetProductByHire(ProductHierEnum hier);
        ProductInfo GetProductByPdId(string pdId);
        List<ProductInfo> GetProductByPdId(List<ProductLimitVO> voList);

        List<ProductInfo> GetProductByPdId(ProductHierEnum hier, List<ProductLimitVO> voList,bool seachall=false);

        List<ProductInfo> GetChildByPdId(ProductHierEnum hier, string parentPdId);
    }
}
