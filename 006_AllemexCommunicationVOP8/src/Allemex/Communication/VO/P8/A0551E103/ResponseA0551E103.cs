/*
 * Carries the single body value of the A0551E103 response, ShrctTnArID, as a string property over
 * a private field on a ResponseMsgBodyEntity subclass. It reads null until set and performs no
 * checks.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E103
{
    public class ResponseA0551E103 : ResponseMsgBodyEntity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0551E103()
        {
        }

        public string ShrctTnArID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.shrctTnArId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.shrctTnArId = value;
            }
        }

        private string shrctTnArId;
    }
}
