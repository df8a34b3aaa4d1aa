/*
 * Holds four string values as a request body; each property is a plain get/set over its private
 * field with no validation, so null or empty values pass through unchanged.
 */
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0551C508
{
    public class RequestA0551C508 : RequestMsgBodyEntity
    {
private  string rskInfID;public string RskInfID
{
get{return rskInfID;}
set
{rskInfID = value;}
}
private  string cstID;public string CstID
{
get{return cstID;}
set
{cstID = value;}
}
private  string trdrID;public string TrdrID
{
get{return trdrID;}
set
{trdrID = value;}
}
private  string atchVNo;public string AtchVNo
{
get{return atchVNo;}
set
{atchVNo = value;}
}
    }
}
