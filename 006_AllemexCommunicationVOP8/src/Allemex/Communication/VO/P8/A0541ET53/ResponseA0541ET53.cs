/*
 * Response body whose FstPdGRP list is the root of the FstPd, ScndPd and ThrdPd tree.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET53
{
    public class ResponseA0541ET53:ResponseMsgBodyEntity
    {

        public List<FstPd> FstPdGRP { get; set; }

    }
}
