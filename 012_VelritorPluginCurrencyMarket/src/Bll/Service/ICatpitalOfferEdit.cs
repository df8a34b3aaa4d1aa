using Allemex.Communication.Msg;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8.A0541H214;
using Allemex.Communication.VO.P8.A0541H237;
using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.CurrencyMarket.Bll.Service
{/// <summary>
 /// 资金报价编辑界面
 /// </summary>
    public interface ICatpitalOfferEdit
    {
        ///增加或修改报价单
        ResponseA0541H237 AddOrEditOffersOrders(RequestA0541H237 request);
        ///获取客户产品
        ResponseA0541H214 GetCustProducts(RequestA0541H214 request, int CurrentPageSize, int perPageSize, ref ResponseMsgBodyComb pageParam);
    }
}
