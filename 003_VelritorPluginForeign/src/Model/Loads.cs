/*
 * Two plain data holders. CFFrqLoadModel holds a frequency code, start and end dates, one currency
 * pair and target price. It also holds a PriceList of CFFrqPriceModel entries, each pairing a
 * currency pair with a target price. PriceList is null until assigned.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Model
{
    public class CFFrqLoadModel
    {
        public string ARMdSN { get; set; }
        public string CFSmyFrqCd { get; set; }
        public string TxnSrtDt { get; set; }
        public string TxnTmDt { get; set; }
        public string CcyPairEngShtNm { get; set; }
        public string TrgtPrc { get; set; }

        public List<CFFrqPriceModel> PriceList { get; set; }
    }

    public class CFFrqPriceModel
    {
        //货币对
        public string CcyPairEngShtNm { get; set; }
        //目标参考价
        public string TrgtPrc { get; set; }
    }
}
