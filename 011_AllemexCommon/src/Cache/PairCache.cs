/*
 * Keeps one process-wide, lazily filled cache of currency pair records fetched with the A0551EA21
 * request, plus a per-currency dictionary built from them. Each public query first calls
 * LoadDataIfNull, which sends the request under a lock only while the currency dictionary is
 * empty, so the first query pays for the fetch. LoadDataPrivate stores the raw pair list in
 * _response and rebuilds the dictionary from each pair's two currency codes, names and decimal
 * settings. LoadData refreshes both, but only after a first load has set _loadData. A separate
 * comparer treats pairs as equal when their English short names match.
 */
using Allemex.Common.Cache.Interface;
using Allemex.Common.Cache.Model;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 通貨ペア情報を保持する
    /// </summary>
    [Export("PairCache", typeof(ICacheComponent))]
    public class PairCache : ICacheComponent, IPairCache, ICache
    {

        #region LoadData

        /// <summary>
        /// 通貨ペア情報のリスト
        /// </summary>
        private List<CCYPAIRVo> _response = null;

        /// <summary>
        /// 取得データフラグ
        /// </summary>
        private bool _loadData = false;

        /// <summary>
        /// 取得データ制御
        /// </summary>
        private Object _objLock = new Object();

        #endregion

        #region Dictionary

        /// <summary>
        /// 通貨コードの保持
        /// </summary>
        private Dictionary<string, CcycdInfo> _dicCcycdInfo = null;

        /// <summary>
        /// 通貨コードの保持
        /// </summary>
        public Dictionary<string, CcycdInfo> DicCcycdInfo
        {
            get
            {
                // The getter creates an empty dictionary on first access, so readers of
                // DicCcycdInfo never get null. An empty dictionary is what LoadDataIfNull treats
                // as not loaded yet.
                if (_dicCcycdInfo == null)
                {
                    _dicCcycdInfo = new Dictionary<string, CcycdInfo>();
                }

                return _dicCcycdInfo;
            }
            set
            {
                // Assigning null only clears the field; the next get supplies a new empty
                // dictionary, so the next query reloads.
                _dicCcycdInfo = value;
            }
        }


        #endregion

        #region 初期化処理

        /// <summary>
        /// 実装済みのシングルトン
        /// </summary>
        private static readonly PairCache _instance;

        /// <summary>
        /// 静的なコンストラクタ
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PairCache()
        {
            // The runtime runs the static constructor once, before the type is first used, so
            // Instance always hands back this one object.
            _instance = new PairCache();
        }

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PairCache()
        {
            _objLock = new Object();
        }


        /// <summary>
        /// インスタンスの取得
        /// </summary>
        public static PairCache Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _instance;
            }
        }

        #endregion

        #region メソッド


        /// <summary>
        /// 通貨ペア情報を上り係数が「A」のものから取得
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<CCYPAIRVo> GetForwardListCCYPAIR(string fnMkTnTpCdForeign = "", string fnMkTnTpCdSettlement = "")
        {
            // Gathers mode-A pairs for the foreign market type, then for the settlement type, and
            // joins them without removing duplicates. An empty code turns that filter off, so
            // calling with both defaults returns every mode-A pair twice.
            List<CCYPAIRVo> ccypair1 = GetListCCYPAIR(fnMkTnTpCdForeign, "A");
            List<CCYPAIRVo> ccypair2 = GetListCCYPAIR(fnMkTnTpCdSettlement, "A");
            var ccypair = new List<CCYPAIRVo>();
            ccypair.AddRange(ccypair1);
            ccypair.AddRange(ccypair2);
            return ccypair;

        }

        /// <summary>
        /// 通貨ペア情報を取得処理
        /// </summary>
        /// <param name="fnMkTnTpCd"></param>
        /// <param name="fxPrcDetrModCd"></param>
        /// <param name="ccyCd"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<CCYPAIRVo> GetListCCYPAIR(string fnMkTnTpCd = "", string fxPrcDetrModCd = "", string ccyCd = "")
        {
            LoadDataIfNull();
            // With no filter given, the returned list is the cached list object itself. Each
            // applied filter builds a new list with ToList. A missing or empty cache gives an
            // empty list.
            List<CCYPAIRVo> result = _response ?? (new List<CCYPAIRVo>());
            //外国為替市場取引種類CD
            if (result != null && result.Count > 0)
            {
                if (!string.IsNullOrEmpty(fnMkTnTpCd))
                {
                    // Filters combine as AND. For example, a market type code plus ccyCd "USD"
                    // keeps only pairs of that type with USD on either side.
                    result = result.Where(p => p.FnMkTnTpCd == fnMkTnTpCd).ToList();
                }

                //為替価格決定モードCD
                if (!string.IsNullOrEmpty(fxPrcDetrModCd))
                {
                    result = result.Where(p => p.FXPrcDetrModCd == fxPrcDetrModCd).ToList();
                }

                //通貨コード
                if (!string.IsNullOrEmpty(ccyCd))
                {
                    // A currency matches on either side of the pair, as value currency or
                    // commodity currency.
                    result = result.Where(p => p.ValCcyCd == ccyCd || p.CmdtyCcyCd == ccyCd).ToList();
                }
            }
            return result;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<CcycdInfo> GetCcycdInfos()
        {
            LoadDataIfNull();
            // Returns a new list with one entry per distinct currency code taken from the pairs.
            return DicCcycdInfo.Values.ToList();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CcycdInfo GetCcycdInfo(string ccycd)
        {
            LoadDataIfNull();
            // ccycd must not be null, because Dictionary.ContainsKey throws on a null key. An
            // unknown code gives null.
            if (DicCcycdInfo.ContainsKey(ccycd))
            {
                return DicCcycdInfo[ccycd];
            }
            else
            {
                return null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCcycdInfoCcyEnDesc(string ccycd, bool isNullEmpty = true)
        {
            LoadDataIfNull();
            string enDesc = string.Empty;
            // For "JPY" with no entry, the default isNullEmpty=true returns "", while
            // isNullEmpty=false returns "JPY". The fallback also applies when the stored
            // description is "". A null or empty code always returns "".
            if (!string.IsNullOrEmpty(ccycd))
            {
                if (DicCcycdInfo.ContainsKey(ccycd))
                {
                    enDesc = DicCcycdInfo[ccycd].CcyEnDesc;
                }
                if (!isNullEmpty && enDesc == "")
                {
                    enDesc = ccycd;
                }
            }
            return enDesc;
        }


        /// <summary>
        /// 再読込
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadData()
        {
            lock (_objLock)
            {
                // This runs only after LoadDataIfNull has set _loadData, so a LoadData call before
                // any query does nothing. The lock keeps a reload from overlapping a first load.
                if (!_loadData)
                {
                    return;
                }
                try
                {
                    LoadDataPrivate();//通貨ペア情報リクエスト
                }
                catch (Exception er)
                {
                    // Errors are logged and swallowed, and the cache keeps whatever it held
                    // before.
                    LogHelper.Error("Error_1019", er);
                }
            }
        }
        /// <summary>
        /// 再読込（ない場合のみ）
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadDataIfNull(string companyId = null)
        {
            // The count is checked both outside and inside the lock. Threads that wait for the
            // lock then skip the fetch once the first thread has filled the dictionary.
            if (DicCcycdInfo == null || DicCcycdInfo.Count == 0)
            {
                lock (_objLock)
                {
                    if (DicCcycdInfo == null || DicCcycdInfo.Count == 0)
                    {
                        // The flag is set before the fetch, so later LoadData calls may reload
                        // even if this first attempt fails.
                        _loadData = true;
                        try
                        {
                            LoadDataPrivate();//通貨ペア情報リクエスト
                        }
                        catch (Exception er)
                        {
                            // A failed fetch leaves the dictionary empty or partly filled. If it
                            // is still empty, the next query tries again.
                            LogHelper.Error("Error_1019", er);
                        }
                    }
                }
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Cache初期化処理を行います。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadDataPrivate()
        {
            // MnpltInd is fixed at "0"; the reply comes back as ResponseA0551EA21 through the
            // shared CommonService.
            var Req = new RequestA0551EA21() { MnpltInd = "0" };//処理通番	固定値で0をセット
            ResponseA0551EA21 result = CommonService.Request<ResponseA0551EA21>(Req, "A0551EA21");
            //通貨ペア情報一覧グループ    
            if (result.CCYPAIRGUP != null)
            {
                // When the response has no pair group, the previous list and dictionary stay
                // unchanged.
                _response = result.CCYPAIRGUP;
                // The dictionary is cleared before rebuilding, so currencies missing from the new
                // response disappear.
                DicCcycdInfo.Clear();
                if (_response.Count > 0)
                {
                    foreach (var item in _response)
                    {
                        // The English short name is split on '/'. Part 0 describes the commodity
                        // currency and part 1 the value currency, so "EUR/USD" gives "EUR" and
                        // "USD".
                        var ccydescs = item.CcyPairEngShtNm.Split('/');
                        //デリバリ通貨CD
                        string key = item.CmdtyCcyCd;
                        // The first pair that lists a currency sets its entry; later pairs with
                        // the same currency do not overwrite it.
                        if (!DicCcycdInfo.ContainsKey(key))
                        {
                            CcycdInfo ccycdInfo = new CcycdInfo();
                            ccycdInfo.CcyCd = key;
                            ccycdInfo.CcyEnDesc = ccydescs[0];
                            int floatnum = 2;
                            // TryParse sets the out value to 0 on failure, so 2 is restored. "3"
                            // gives 3, while "" or "x" gives 2.
                            if (!int.TryParse(item.CashSnBit, out floatnum))
                            {
                                floatnum = 2;
                            }
                            ccycdInfo.FloatNum = floatnum;
                            ccycdInfo.FloatType = item.CrBtModCd;
                            DicCcycdInfo.Add(key, ccycdInfo);
                        }

                        //バリュー通貨CD
                        key = item.ValCcyCd;
                        if (!DicCcycdInfo.ContainsKey(key))
                        {
                            CcycdInfo itemInfo = new CcycdInfo();
                            itemInfo.CcyCd = key;
                            // A name without '/' has no part 1, so indexing throws. The exception
                            // reaches the caller's catch with the dictionary only partly built.
                            itemInfo.CcyEnDesc = ccydescs[1];
                            int floatnum = 2;
                            if (!int.TryParse(item.RsrvSnBit, out floatnum))
                            {
                                floatnum = 2;
                            }
                            itemInfo.FloatNum = floatnum;
                            itemInfo.FloatType = item.AgrmdcmlCrBtModCd;
                            DicCcycdInfo.Add(key, itemInfo);
                        }
                    }
                }

            }
        }


        #endregion
    }

    /// <summary>
    /// CCYPAIRVo比較用
    /// </summary>
    public class CCYPAIRVoCompareByCcyPairEngNm : IEqualityComparer<CCYPAIRVo>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(CCYPAIRVo x, CCYPAIRVo y)
        {
            // A null on either side makes the pair unequal, including two nulls.
            if (x == null || y == null)
            {
                return false;
            }

            return x.CcyPairEngShtNm == y.CcyPairEngShtNm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetHashCode(CCYPAIRVo obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // The hash uses the same name that Equals compares, so equal pairs land in the same
            // bucket for Distinct and similar LINQ calls.
            return obj.CcyPairEngShtNm.GetHashCode();
        }
    }
}
