/*
 * Holds five string key constants under readable names; callers use the values as they stand.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class AuthenParamKeys
    {
        public const string Cury  = "142176";
        public const string PType = "132437";
        public const string State = "709601";
        public const string BsnType = "114551";
        public const string ExstUsed = "123243";
    }
}
