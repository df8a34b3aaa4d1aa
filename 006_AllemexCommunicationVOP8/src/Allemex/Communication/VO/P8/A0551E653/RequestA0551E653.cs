/*
 * Holds a single string, FrCltFnMkTnARID, in a request body derived from RequestMsgBodyEntity. The
 * value is stored and returned unchanged and stays null until it is set.
 */
using Allemex.Communication.Msg;
using System.Runtime.CompilerServices;

namespace Allemex.Communication.VO.P8.A0551E653
{
    public class RequestA0551E653 : RequestMsgBodyEntity
    {
        private string _frCltFnMkTnARID;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public RequestA0551E653()
      {
        }

      public string FrCltFnMkTnARID
      {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
          return _frCltFnMkTnARID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
          _frCltFnMkTnARID = value;
        }
      }
    }
}
