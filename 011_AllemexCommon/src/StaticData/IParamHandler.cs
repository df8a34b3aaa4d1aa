/*
 * Declares Param lookups keyed by a srcEntId string: full Param lists, lists of names, the value
 * for a given name, and the name, English name or whole Param for a given value. Two overloads add
 * a FlowType argument, and InitData is declared as the setup call.
 */
using Allemex.Common.Cache;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P1.P1030C005;
using System.Collections.Generic;

namespace Allemex.Common.StaticData
{
    public interface IParamHandler 
    {
        List<string> GetParamNmBySrcEntId(string srcEntId);

        List<Param> GetParamBySrcEntId(string srcEntId);
        List<Param> GetParamBySrcEntId(string srcEntId, FlowType flowType);

        string GetParamVarBySrcEntIdAndNm(string srcEntId, string ParmNm);

        string GetParamNmBySrcEntIdAndVal(string srcEntId, string parVal);

        string GetParamNmBySrcEntIdAndVal(string srcEntId,FlowType flowType, string parVal);

        string GetParamEnNmBySrcEntIdAndVal(string srcEntId, string parVal);
        Param GetParamBySrcEntIdAndVal(string srcEntId, string parVal);

        void InitData();
    }
}
