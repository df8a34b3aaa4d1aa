/*
 * Holds two string values behind public get/set properties. Both start as null and are stored
 * without any check.
 */
namespace Allemex.Communication.VO.P8.A0551R073
{
    public class FrCltIntRtRateFlowDoc
    {
        string _FileRteNm;
        string _AtchFileNm;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrCltIntRtRateFlowDoc()
        {
        }

        public string FileRteNm
        { get { return _FileRteNm; } set { _FileRteNm = value; } }
        public string AtchFileNm
        { get { return _AtchFileNm; } set { _AtchFileNm = value; } }
    }
}
