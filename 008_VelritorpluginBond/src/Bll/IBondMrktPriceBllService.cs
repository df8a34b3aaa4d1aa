/*
 * Declares the contract for bond market price lookups. It covers a paged price list filtered by
 * one market code, the detail of one price record, and a bond search by code.
 */
using Velritor.Plugin.Bond.Bll.Interface;
using Allemex.Common.Env;
using Allemex.Common.Service;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541C009;
using Allemex.Communication.VO.P8.A0541G052;
using Allemex.Communication.VO.P8.A0541G053;
using System.Collections.Generic;

namespace Velritor.Plugin.Bond.Bll
{
    public interface IBondMrktPriceBllService
    {
        List<MtmkOfrRltmInfGrpVO> BondMrkPriceInfoGrp(string fnMkImtECD,int currentPageSize,int perPageSize,ref ResponseMsgBodyComb pageParam);
        ResponseA0541G053 BondMrkPriceDetailInfo(string insnRcrdID);
        List<BondInfoGroupVo> SerachMrkPrcBondInfoByCode(string code);
    }
}
