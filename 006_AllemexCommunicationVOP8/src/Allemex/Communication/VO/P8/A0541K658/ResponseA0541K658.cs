/*
 * Response body that adds no members of its own, so it carries only what ResponseMsgBodyEntity
 * defines.
 */
namespace Allemex.Communication.VO.P8.A0541K658
{
   using Allemex.Communication.Msg;
   using System.Runtime.CompilerServices;
   
   
   public class ResponseA0541K658 : ResponseMsgBodyEntity
   {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0541K658()
        {
        }
   }
}
