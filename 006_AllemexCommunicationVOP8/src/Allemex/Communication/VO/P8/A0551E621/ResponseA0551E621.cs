/*
 * A response body holding only a list of OutlistVO entries.
 */
namespace Allemex.Communication.VO.P8.A0551E621 {

using System.Collections.Generic;
using Allemex.Communication.Msg;

public class ResponseA0551E621 : ResponseMsgBodyEntity {
    public List<OutlistVO> Outlist { get; set; }
}
}
