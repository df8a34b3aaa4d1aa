/*
 * Builds TradingView Symbol entries from currency-pair records, keeping one entry per English
 * short name and deriving each price scale from SpotExrtSnbit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Common.TradingView.Model;
using Allemex.Core.Extension;

namespace Allemex.Common.TradingView
{
    public class SymbolConvertHelper
    {
        public static List<Symbol> ConverToSymbol(List<CCYPAIRVo> list)
        {
            var result = new List<Symbol>();
            foreach (var item in list)
            {
                //目前数据返回有重复，所以添加的时候必须判断一下
                var symbol = result.FirstOrDefault(d=>d.symbol==item.CcyPairEngShtNm);
                // The first record for a name wins and later duplicates are skipped; each lookup
                // scans the entries added so far.
                if (symbol == null)
                {
                    var s = new Symbol();
                    s.symbol = item.CcyPairEngShtNm;
                    s.symbolEn = item.CcyPairEngShtNm;
                    s.symbolCn = item.Dsc;
                    s.symbolId = item.CmdtyCcyCd;
                    // pricescale is 10 raised to SpotExrtSnbit after ToInit, e.g. 4 gives 10000. A
                    // null or empty value falls back to 10000.
                    s.pricescale = string.IsNullOrEmpty(item.SpotExrtSnbit) ? (10000) : (int)Math.Pow(10, item.SpotExrtSnbit.ToInit());
                    result.Add(s);
                }
            }
            return result;
        }
    }
}
