/*
 * Holds seven string values as a mutable object with public get/set properties over private
 * fields. No value is converted or validated on the way in or out, so any parsing must happen in
 * the caller.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtEpsGRP
    {
        string _EpsSN;
        string _CostDrcCd;
        string _PymDt;
        string _CostCcyCd;
        string _EpnsAmt;
        string _CostTpCd;
        string _Rmrk;
        /// <summary>
        /// After this empty constructor runs, all seven properties read as null. An empty string is
        /// a separate value, which the class stores as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrCltIntRtEpsGRP()
        {
        }

        public string EpsSN
        { get { return _EpsSN; } set { _EpsSN = value; } }
        public string CostDrcCd
        { get { return _CostDrcCd; } set { _CostDrcCd = value; } }
        public string PymDt
        { get { return _PymDt; } set { _PymDt = value; } }
        public string CostCcyCd
        { get { return _CostCcyCd; } set { _CostCcyCd = value; } }
        public string EpnsAmt
        { get { return _EpnsAmt; } set { _EpnsAmt = value; } }
        public string CostTpCd
        { get { return _CostTpCd; } set { _CostTpCd = value; } }
        public string Rmrk
        { get { return _Rmrk; } set { _Rmrk = value; } }
    }
}
