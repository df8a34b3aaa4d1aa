/*
 * Groups the transaction code strings used as request codes. Each constant's value is exactly its
 * own name, so callers refer to a code by its identifier rather than by a literal.
 */
namespace Allemex.Common.Service
{
    /// <summary>
    /// 交易码（CommonService.Request的sysTxCode）
    /// </summary>
    public static class EUrlId
    {
        /// <summary>
        /// New codes follow the same pattern, a const whose text equals its name; editing a value
        /// alone would make the identifier and the code it carries disagree.
        /// </summary>
        public const string A0541ET19 = "A0541ET19";
        public const string A0541ET20 = "A0541ET20";
        public const string A0541ET26 = "A0541ET26";
        public const string A0541ET29 = "A0541ET29";
        public const string A0541ET32 = "A0541ET32";
        public const string A0541ET49 = "A0541ET49";
        public const string A0541ET92 = "A0541ET92";
        public const string A0541ET99 = "A0541ET99";
        public const string A0541ETA1 = "A0541ETA1";
        public const string A0541H001 = "A0541H001";
        public const string A0551EA21 = "A0551EA21";
        public const string A0591U301 = "A0591U301";
        public const string A0591U308 = "A0591U308";
        public const string A0831BN19 = "A0831BN19";
        public const string P1030C001 = "P1030C001";
        public const string P1030C002 = "P1030C002";
        public const string P1030C003 = "P1030C003";
        public const string P1030C006 = "P1030C006";
        public const string P1030C007 = "P1030C007";
        public const string P1030C009 = "P1030C009";
        public const string P1030C012 = "P1030C012";
        public const string P1030C013 = "P1030C013";
        public const string P1030C014 = "P1030C014";
    }
}
