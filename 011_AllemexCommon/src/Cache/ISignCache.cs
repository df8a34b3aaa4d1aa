/*
 * Extends ICache with read calls, most of them keyed by company id: the A0541ET04 response, lists
 * of ProductInfo, WtListGroup lists from the A0551EA01 value objects, and six boolean checks per
 * company. Overloads without a company id sit beside those that take one, and
 * GetSignPdsByFirstPdId filters by a first-level product id instead.
 */
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0551EA01;
using System.Collections.Generic;

namespace Allemex.Common.Cache
{
    public interface ISignCache : ICache
    {
        ResponseA0541ET04 GetResponseA0541ET04();
        ResponseA0541ET04 GetResponseA0541ET04(string companyId);
        string GetHdlInsID();
        List<ProductInfo> GetSignProducts();

        List<ProductInfo> GetSignProducts(string companyId);
        List<ProductInfo> GetSignPdsByFirstPdId(string firstPdId);

        List<WtListGroup> GetResponseA0551EA01(string companyId);
        bool IsSignBond(string companyId);
        bool IsSignFX(string companyId);
        bool IsSignRate(string companyId);
        bool IsSignCmdty(string companyId);
        bool IsSignSmbsncd(string companyId);
        bool IsSignCcyMarket(string companyId);
    }
}
