/*
 * Wraps one string, CmdtyArVrtyId. Instances of it are the elements of the CmdtyArGrp lists held
 * by the A0541ET14 request, the A0541ET15 request and the A0541ET16 response.
 */
using System.Xml.Serialization;

namespace Allemex.Communication.VO.P8.A0541ET14
{
    public class CmdtyARGrpVO
    {
        private string CmdtyArVrtyId_;

        public string CmdtyArVrtyId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return CmdtyArVrtyId_; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { CmdtyArVrtyId_ = value; }
        }
    }
}
