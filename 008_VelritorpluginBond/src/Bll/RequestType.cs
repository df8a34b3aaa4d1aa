/*
 * Lists the bond transaction codes; each member's ToString() gives its name, which is the
 * request's transaction code.
 */
namespace Velritor.Plugin.Bond.Bll
{
    /// <summary>
    /// 债券业务的交易码，ToString() 即请求的交易码
    /// </summary>
    public enum RequestType
    {
        A0541C009,
        A0541G052,
        A0541G053,
        A0541H001,
        A0541H003,
        A0541H021,
        A0541H034,
        A0541H035,
        A0541H050,
        A0541H051,
    }
}
