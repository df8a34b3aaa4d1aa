using Allemex.Communication.VO.P8.A0551EA25;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// Adding and deleting both use transaction A0551EA25. MnpltInd in the request tells the two
    /// operations apart.
    /// </summary>
    public class TemplateBllService : ITemplateBllService
    {
        /// <summary>
        /// 交易维护表模板维护
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool AddATemplate(Allemex.Communication.VO.P8.A0551EA25.RequestA0551EA25 request)
        {
            var response= Allemex.Common.Service.CommonService.Request<ResponseA0551EA25>(request, "A0551EA25");
            // Success means PROCSTATUS is exactly "1". A null response is not guarded here.
            if(response.PROCSTATUS =="1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="txnTplID"></param>
        /// <param name="CstID"></param>
        /// <returns></returns>
        public bool DeleteTemplate(string txnTplID, string CstID)
        {
            // MnpltInd "2" selects the delete operation of A0551EA25. Only the template ID and
            // customer ID are sent.
            var response = Allemex.Common.Service.CommonService.Request<ResponseA0551EA25>(new RequestA0551EA25() { MnpltInd = "2", TxnTplID = txnTplID, CstID = CstID }, "A0551EA25");
            if (response.PROCSTATUS == "1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 交易模板查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        List<Allemex.Communication.VO.P8.A0551EA26.TXNTPLVo> ITemplateBllService.LoadA0551EA26(Allemex.Communication.VO.P8.A0551EA26.RequestA0551EA26 request)
        {
            // The paging body returned by each call gives the total page count; pages of 20 are
            // fetched until all templates are in the list. The result is dereferenced directly.
            var ackMsgBody = new Allemex.Communication.Msg.ResponseMsgBodyComb();
            var list = Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA26.ResponseA0551EA26>(request, "A0551EA26", 1, 20, ref ackMsgBody).TXNTPLGUP;
            for (int page = 2; ackMsgBody != null && page <= ackMsgBody.TotalPage; page++)
            {
                list.AddRange(Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA26.ResponseA0551EA26>(request, "A0551EA26", page, 20, ref ackMsgBody).TXNTPLGUP);
            }
            return list;
        }
        /// <summary>
        /// 加载模板详情
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Allemex.Communication.VO.P8.A0551EA26.ResponseA0551EA26 LoadTemplatedDetail(Allemex.Communication.VO.P8.A0551EA26.RequestA0551EA26 request)
        {
            // Same A0551EA26 transaction as the list query, but without paging, and the whole
            // response is returned.
            return Allemex.Common.Service.CommonService.Request<Allemex.Communication.VO.P8.A0551EA26.ResponseA0551EA26>(request, "A0551EA26");
        }
    }
}
