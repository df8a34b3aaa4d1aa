/*
 * Describes a request body with three string values and a list of nested entries, each entry
 * holding two strings; all properties are plain get/set accessors without checks.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0551C574
{
    public class RequestA0551C574 : RequestMsgBodyEntity
    {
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
private  string trdrNm;public string TrdrNm
{
get{return trdrNm;}
set
{trdrNm = value;}
}
/// <summary>
/// The list starts as null and the setter keeps the caller's list reference, so later changes to
/// that list show through this property.
/// </summary>
private  List<TXNINSNGRP> txnInsnGrp;public List<TXNINSNGRP> TXNINSNGRP
{
    get{return txnInsnGrp;}
    set{txnInsnGrp = value;}
}
    }
    public class TXNINSNGRP:ResponseMsgBodyEntity{
private  string bulkCmdtyTxnInsnID;public string BulkCmdtyTxnInsnID
{
get{return bulkCmdtyTxnInsnID;}
set
{bulkCmdtyTxnInsnID = value;}
}
private  string rmrk;public string Rmrk
{
get{return rmrk;}
set
{rmrk = value;}
}
    }
}
