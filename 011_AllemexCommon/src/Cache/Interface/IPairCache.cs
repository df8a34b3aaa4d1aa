/*
 * Extends ICache with a CCYPAIRVo lookup and a list of CcycdInfo entries. The three CCYPAIRVo
 * filter arguments all default to an empty string, so callers can pass only the leading ones they
 * need.
 */
using System.Collections.Generic;
using Allemex.Common.Cache.Model;
using Allemex.Communication.VO.P8.A0551EA21;

namespace Allemex.Common.Cache.Interface
{
   public interface IPairCache : ICache
    {
        /// <summary>
        /// 获取币对缓存数据
        /// </summary>
        /// <param name="fnMkTnTpCd">外汇期限类型编码</param>
        /// <param name="ccyCd">币对编码</param>
        /// <returns></returns>
        List<CCYPAIRVo> GetListCCYPAIR(string fnMkTnTpCd = "",string fxPrcDetrModCd="" , string ccyCd = "");

        List<CcycdInfo> GetCcycdInfos();

    }
}
