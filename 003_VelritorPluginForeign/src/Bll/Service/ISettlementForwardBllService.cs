/*
 * Declares four calls for customized forward settlement, each taking one request VO and returning
 * the matching response VO, with no paging.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E622;
using Allemex.Communication.VO.P8.A0551E657;
using Allemex.Communication.VO.P8.A0551R011;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 结售汇定制化远期
    /// </summary>
    public interface ISettlementForwardBllService
    {
        ResponseA0551R011 QueryForwardBondAccount(RequestA0551R011 request);

        /// <summary>
        /// Uses the A0181T701 message family, unlike the A0551 types used by the other three calls.
        /// </summary>
        ResponseA0181T701 QueryBondAccountTrmDepSeqNo(RequestA0181T701 request);

        ResponseA0551E622 ExhibitionApply(RequestA0551E622 request);

        /// <summary>
        /// 去团队查询柜员可执行的柜员授权交易
        /// </summary>
        ResponseA0551E657 BranchInquiryAuthority(RequestA0551E657 request);
    }
}
