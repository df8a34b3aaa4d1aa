/*
 * Holds the A0551R421 response body as a single list of CstTxnStdgBookVo entries on top of
 * ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace Allemex.Communication.VO.P8.A0551R421
{
    public class ResponseA0551R421 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list starts as null, not as an empty list, so readers must check for null before
        /// iterating it.
        /// </summary>
        private List<CstTxnStdgBookVo> cstTxnStdgBookVo;
        public List<CstTxnStdgBookVo> CstTxnStdgBookVo
        {
            #pragma warning disable 0169, 0414, 0649
            [MethodImpl(MethodImplOptions.NoInlining)]get {return cstTxnStdgBookVo;}
            [MethodImpl(MethodImplOptions.NoInlining)]set {cstTxnStdgBookVo = value;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]public ResponseA0551R421()
        {
        }
    }
}
