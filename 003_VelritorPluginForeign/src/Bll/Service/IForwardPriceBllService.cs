using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PF15;
using Allemex.Communication.VO.P8.A0551Z001;
using Allemex.Communication.VO.P8.A0551Z002;
using Allemex.Communication.VO.P8.A0551Z020;
using Allemex.Communication.VO.P8.A0551Z025;
using Allemex.Communication.VO.P8.A0551Z027;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Bll.Service
{
    /// <summary>
    /// 远期价格服务接口
    /// </summary>
     public interface IForwardPriceBllService
    {
        /// <summary>
        /// 获取客户设置的远期价格预约提醒列表 A0551Z025
        /// </summary>
        List<CustPriceReminderInfo> RequestCustPriceReminderList(RequestA0551Z025 request);
       
        /// <summary>
        /// 设置远期价格预约提醒 A0551Z020
        /// </summary>
        ResponseA0551Z020 SaveCustPriceReminderList(RequestA0551Z020 request);

        /// <summary>
        /// 自定义期限查询 A0551Z001
        /// </summary>
        ResponseA0551Z001 RequestCustomTermList(RequestA0551Z001 request);

        /// <summary>
        /// 交割日远程美东计算 正常
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        ResponseA0551Z002 RequestRemoteDeliveryDateList(RequestA0551Z002 request);

        /// <summary>
        /// 报价行询价
        /// </summary>
        /// <returns></returns>
        ResponseA0551PF15 RequestRemotePriceDataList(RequestA0551PF15 request);

        /// <summary>
        /// 外汇报价请求和外汇账户信息查询交易
        /// </summary>
        /// <returns></returns>
        ResponseA0551EA21 RequestCcyPairDataList(string mnpltInd);

        /// <summary>
        /// 远期行情列表A0551Z027
        /// </summary>
        /// <returns></returns>
        ResponseA0551Z027 RequestExDatList(RequestA0551Z027 request);
     
    }
}
