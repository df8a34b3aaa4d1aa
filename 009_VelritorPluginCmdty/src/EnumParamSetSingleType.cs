/*
 * Four parameter-setting kinds with explicit values zero through three.
 */
namespace Velritor.Plugin.Cmdty
{
    public enum EnumParamSetSingleType
    {
        DefaultNumber =0, //默认数量
        SingleUpperLimit=1,  //单笔上限
        OfferOrder=2,        //报价上下单
        TolerateNum=3        //容忍度
    }
}
