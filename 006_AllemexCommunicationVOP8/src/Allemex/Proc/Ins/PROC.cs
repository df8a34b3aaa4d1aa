// Stand-in: the message bodies call a start-up hook of a runtime that is not part of this tree; this stand-in does nothing.
namespace Allemex.Proc.Ins
{
    public static class PROC
    {
        public static void Init()
        {
        }
    }
}
