/*
 * Pairs two string values, CcyPairEngShtNm and TrgtPrc, in a mutable holder whose fields stay null
 * until their properties are set.
 */
namespace Allemex.Communication.VO.P8.A0551Z004
{
    public class Pricegroup
    {
        #region 变量定义

        string ccyPairEngShtNm;

        string trgtPrc;

        #endregion

        #region 属性定义

        public string CcyPairEngShtNm { get { return ccyPairEngShtNm; } set { ccyPairEngShtNm = value; } }
        public string TrgtPrc { get { return trgtPrc; } set { trgtPrc = value; } }

        #endregion
    };
}
