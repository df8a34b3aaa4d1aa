/*
 * Holds a static event, IsEnbledEvent, which ActiveEventMethod raises with its string argument
 * when at least one handler is attached.
 */
using Allemex.Communication;

namespace Velritor.Plugin.Cmdty
{
    class CommonDelegate
    {
        public static event IsEnbledHandler IsEnbledEvent;

        //激活
        public static void ActiveEventMethod(string param)
        {
            if (IsEnbledEvent != null)
                IsEnbledEvent(param);
        }
    }


}
