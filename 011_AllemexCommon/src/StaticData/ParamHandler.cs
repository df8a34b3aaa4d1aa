/*
 * Caches parameter lists per entity code and turns parameter values into display names and back.
 * Every lookup first calls InitData, which refills the shared dictionary from the P1030C005 data
 * cache entry whenever that entry is present. The FlowType overloads also check a static mapper
 * table, keyed by flow type name plus "_" plus entity code, which InitParamMapper fills from XML.
 * A mapper filters parameters by a regex condition and can replace names and values with locally
 * configured ones. Until InitParamMapper has run, those overloads behave like the plain ones.
 */
using Allemex.Common.Handle;
using Allemex.Core.Language;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Allemex.Core.Utils;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Logger;
using Allemex.Core.Extension;

namespace Allemex.Common.StaticData
{
    /// <summary>
    /// 公共参数数据缓存管理
    /// </summary>
    public partial class ParamHandler
    {
        /// <summary>
        /// Eager singleton: the private constructor means every caller shares this instance and its
        /// paramDict.
        /// </summary>
        private static readonly ParamHandler m_Instance = new ParamHandler();
        public static ParamHandler Instance
        {
            get { return m_Instance; }
        }

        private ParamHandler() { pm_XmlPath = "ParamHandler.xml | ParamMapperPaths"; }

        /// <summary>
        /// Maps entity code to its parameter list. Created lazily in InitData, so any read must go
        /// through InitData first.
        /// </summary>
        private ConcurrentDictionary<string, List<Param>> paramDict;

        private string pm_XmlPath;

        #region paramMapper
        /// <summary>
        /// Filled only by InitParamMapper. The key is the flow type name, "_" and SrcEntId, and
        /// must match the keys built by the FlowType overloads.
        /// </summary>
        private static volatile ConcurrentDictionary<string, ParamMapper> paramMapperDict = new ConcurrentDictionary<string, ParamMapper>();

        /// <summary>
        /// 流程本地参数（InitInitDatas/SetInitDatas/GetParams/RewriteParams/Release）
        /// </summary>
        public static List<ParamMapper> ParamDictMap;
        #endregion

        /// <summary>
        /// 商品大类参数实体代码
        /// </summary>
        public const string SRC_TONN7128 = "TONN7128";
        /// <summary>
        /// 根据实体代码获取参数列表的名称（显示）集合
        /// </summary>
        /// <param name="srcEntId"></param>
        /// <returns></returns>
        public List<string> GetParamNmBySrcEntId(string srcEntId)
        {
            InitData();
            List<string> NameLst = new List<string>();
            List<Param> ParLst = GetParamBySrcEntId(srcEntId);

            if (ParLst == null || ParLst.Count == 0) { return NameLst; }

            foreach (var item in ParLst)
            {
                // The native name (ParmNm) is shown only for Chinese. Every other language gets the
                // English name.
                NameLst.Add((LanguageManager.Instance.CurLanguage == LanguageManager.LanguageEnum.Chinese ? item.ParmNm : item.ParmEngNm));
            }
            return NameLst;
        }

        /// <summary>
        /// 根据实体代码获取参数列表(SeqNo排序)
        /// </summary>
        /// <param name="srcEntId">实体代码</param>
        /// <returns>参数集合(动态生成列表)</returns>
        public List<Param> GetParamBySrcEntId(string srcEntId)
        {
            InitData();
            var paras = new List<Param>();
            List<Param> cachedParas;
            if (!string.IsNullOrWhiteSpace(srcEntId) && this.paramDict.TryGetValue(srcEntId, out cachedParas))
            {
                cachedParas.ForEach(item =>
                {
                    paras.Add(item);
                });
                // Sorts the copy by SeqNo read as an integer; Convert.ToInt32 turns a null SeqNo
                // into 0 and throws FormatException on non-numeric text. Copying first (83) keeps
                // the cached list's order unchanged.
                paras.Sort((a, b) => Convert.ToInt32(a.SeqNo).CompareTo(Convert.ToInt32(b.SeqNo)));
            }
            return paras;
        }

        /// <summary>
        /// 获取参数列表
        /// </summary>
        /// <param name="srcEntId">表头实体代码</param>
        /// <param name="flowType">表头当前操作类型</param>
        /// <returns>参数列表</returns>
        public List<Param> GetParamBySrcEntId(string srcEntId, FlowType flowType)
        {
            InitData();
            var paras = GetParamBySrcEntId(srcEntId);

            // String concatenation of an enum uses its name, so this yields the same text as the
            // key built at 359, e.g. "<name>_TONN7128".
            string paramKey = flowType.ToString() + "_" + srcEntId;

            if (paramMapperDict.ContainsKey(paramKey))
            {
                var paramMapper = paramMapperDict[paramKey];
                // Condition is an unanchored regex matched against ParmNm, so it matches any
                // substring: Condition "A|B" keeps every parameter whose name contains A or B.
                // Parameters that do not match are dropped from the result.
                var needParam = paras.Where(m => Regex.IsMatch(m.ParmNm, paramMapper.Condition)).ToList();
                var localParam = paramMapper.LocalParams;
                if (localParam != null && localParam.Count > 0)
                {
                    foreach (var item in localParam)
                    {
                        // Each local entry's ParmNm serves as a regex pattern, and the first
                        // surviving parameter it matches is swapped for a new Param. The new Param
                        // keeps that parameter's SeqNo and position but takes the local value and
                        // both names.
                        var LocParam = needParam.FirstOrDefault(m => Regex.IsMatch(m.ParmNm, item.ParmNm));

                        if (LocParam != null)
                        {
                            Param newParam = new Param
                            {
                                SeqNo = LocParam.SeqNo,
                                ParVal = item.ParVal,
                                ParmNm = item.ParmNm,
                                ParmEngNm = item.ParmEngNm
                            };
                            int index = needParam.IndexOf(LocParam);
                            needParam.RemoveAt(index);
                            needParam.Insert(index, newParam);
                        }
                    }
                }
                // When a mapper exists, only the filtered, possibly overridden list is returned,
                // never the full list.
                return needParam;
            }

            return paras;
        }

        /// <summary>
        /// 获取Param的实际值
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="ParmNm">参数名(字段名)</param>
        /// <returns>实际的参数(字段)值</returns>
        public string GetParamVarBySrcEntIdAndNm(string srcEntId, string ParmNm)
        {
            // When nothing matches, the name passed in is returned unchanged.
            string varStr = ParmNm;
            InitData();
            List<Param> cachedParas;
            if (!string.IsNullOrWhiteSpace(srcEntId) && this.paramDict.TryGetValue(srcEntId, out cachedParas))
            {
                // ParmNm is used as an unanchored regex against cached names, and the first hit in
                // cache order wins. The cache order is unsorted, so "Size" would match "MaxSize"
                // if that entry came first.
                List<Param> ParLst = cachedParas.Where(m => Regex.IsMatch(m.ParmNm, ParmNm)).ToList();
                if (ParLst != null && ParLst.Count > 0)
                {
                    varStr = LanguageManager.Instance.CurLanguage == LanguageManager.LanguageEnum.Chinese ? ParLst[0].ParVal : ParLst[0].ParVal;
                }
            }
            return varStr;
        }

        /// <summary>
        /// 获取Param的名称
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="parVal">参数值(字段值)</param>
        /// <returns>参数(字段)名称</returns>
        public string GetParamNmBySrcEntIdAndVal(string srcEntId, string parVal)
        {
            // When no cached value matches, the value passed in comes back as the name.
            string varStr = parVal;
            InitData();
            List<Param> cachedParas;
            if (!string.IsNullOrWhiteSpace(srcEntId) && this.paramDict.TryGetValue(srcEntId, out cachedParas))
            {
                // Case-sensitive exact match, unlike the OrdinalIgnoreCase match used by
                // GetParamEnNmBySrcEntIdAndVal and GetParamBySrcEntIdAndVal.
                List<Param> ParLst = cachedParas.Where(m => string.Equals(m.ParVal, parVal)).ToList();
                if (ParLst != null && ParLst.Count > 0)
                {
                    varStr = LanguageManager.Instance.CurLanguage == LanguageManager.LanguageEnum.Chinese ? ParLst[0].ParmNm : ParLst[0].ParmEngNm;
                }
            }
            return varStr;
        }

        /// <summary>
        /// 获取Param的名称（英文）
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="parVal">参数值(字段值)</param>
        /// <returns>参数(字段)英文名称</returns>
        public string GetParamNmBySrcEntIdAndEngVal(string srcEntId, string parVal)
        {
            string varStr = parVal;
            InitData();
            List<Param> cachedParas;
            if (!string.IsNullOrWhiteSpace(srcEntId) && this.paramDict.TryGetValue(srcEntId, out cachedParas))
            {
                List<Param> ParLst = cachedParas.Where(m => string.Equals(m.ParVal, parVal)).ToList();
                if (ParLst != null && ParLst.Count > 0)
                {
                    varStr = ParLst[0].ParmEngNm;
                }
            }

            return varStr;
        }

        /// <summary>
        /// 获取Param的名称
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="flowType">当前操作类型</param>
        /// <param name="parVal">参数值(字段值)</param>
        /// <returns>参数(字段)名称</returns>
        public string GetParamNmBySrcEntIdAndVal(string srcEntId, FlowType flowType, string parVal)
        {
            //有直接配置就优先
            InitData();
            Param param = GetParamBySrcEntIdAndVal(srcEntId, parVal);
            bool isEn = LanguageManager.Instance.CurLanguage != LanguageManager.LanguageEnum.Chinese;
            string paramKey = flowType.ToString() + "_" + srcEntId;

            if (paramMapperDict.ContainsKey(paramKey))
            {
                var paramMapper = paramMapperDict[paramKey];
                var localParams = paramMapper.LocalParams;
                // A local name applies only when parVal itself matches the mapper Condition. Here
                // the regex runs against the value, whereas the list overload matches Condition
                // against ParmNm.
                if (localParams != null
                    && localParams.Count > 0
                    && !string.IsNullOrWhiteSpace(parVal)
                    && Regex.IsMatch(parVal, paramMapper.Condition))
                {
                    // Each local entry's ParVal is the pattern and parVal is the input: a local
                    // ParVal "^1" matches parVal "12".
                    Param localParam = localParams.FirstOrDefault(m => Regex.IsMatch(parVal, m.ParVal));
                    if (localParam != null) { if (isEn) { return localParam.ParmEngNm; } return localParam.ParmNm; }
                }
            }

            if (param != null) { if (isEn) { return param.ParmEngNm; } return param.ParmNm; }
            // Unlike the other name lookups, this overload returns null, not the input value, when
            // nothing is found.
            return null;
        }

        /// <summary>
        /// 获取Param的名称（英文）
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="parVal">参数值(字段值)</param>
        /// <returns>参数(字段)英文名称</returns>
        public string GetParamEnNmBySrcEntIdAndVal(string srcEntId, string parVal)
        {
            string en = parVal;
            InitData();
            List<Param> cachedParas;
            if (string.IsNullOrWhiteSpace(srcEntId) || !paramDict.TryGetValue(srcEntId, out cachedParas)) { return en; }
            List<Param> ls = cachedParas.Where(m => string.Equals(m.ParVal, parVal, StringComparison.OrdinalIgnoreCase)).ToList();
            if (ls != null && ls.Count > 0)
            {
                en = ls[0].ParmEngNm;
            }
            return en;
        }

        /// <summary>
        /// 获取Param
        /// </summary>
        /// <param name="srcEntId">实体(字段代码)</param>
        /// <param name="parVal">参数值(字段值)</param>
        /// <returns>实际的参数(字段)</returns>
        public Param GetParamBySrcEntIdAndVal(string srcEntId, string parVal)
        {
            InitData();
            List<Param> cachedParas;
            if (string.IsNullOrWhiteSpace(srcEntId) || !paramDict.TryGetValue(srcEntId, out cachedParas)) { return null; }
            List<Param> ls = cachedParas.Where(m => string.Equals(m.ParVal, parVal, StringComparison.OrdinalIgnoreCase)).ToList();
            if (ls != null && ls.Count > 0)
            {
                return ls[0];
            }
            return null;
        }

        //初始化内存
        public void InitData()
        {
            // Only the first call creates the dictionary. Later calls reuse it, so references to
            // it stay valid across reloads.
            if (paramDict == null) { paramDict = new ConcurrentDictionary<string, List<Param>>(); }
            object data = null;
            // If the cache has no entry, the current contents stay as they are, which can be
            // empty. If it has one, every call clears and rebuilds the dictionary and raises
            // ParamDataLoaded, including each call made by the getters.
            if (Handle.DataCacheHandle.Instance.TryGetDataCache(CacheTables.P1030C005, ref data))
            {
                ResponseP1030C005 entityGrp = data as ResponseP1030C005;
                // A cache entry that holds no usable response stops the load with an exception,
                // before the existing contents are cleared.
                if (entityGrp == null || entityGrp.EntGrp == null)
                {
                    throw new Core.Ex.PlatformException("请发关机请求，并且充值初始化参数");
                }
                // Clearing before refilling means entity codes missing from the new response
                // disappear rather than linger.
                ClearData();
                foreach (EntGrp addParam in entityGrp.EntGrp)
                {
                    if (addParam == null) { continue; }
                    // The response's ParGrp list is stored as is. GetParamBySrcEntId copies it
                    // before sorting, and the value lookups only read it.
                    AddOrUpdateData(addParam.SrcEntId, addParam.ParGrp);
                }
                OnParamDataLoaded();
            }
        }

        /// <summary>
        /// 设置参数mapper
        /// </summary>
        public void InitParamMapper()
        {
            try
            {
                // The path is in the form "file | root element". A missing file gives an empty
                // root, so no mapper is loaded.
                string[] paths = pm_XmlPath.Split('|');
                XmlUtil xmlUtil = new XmlUtil(paths[0].Trim(), true, paths[1].Trim());
                // Selects the ParamMapper elements directly under the root element named in
                // pm_XmlPath.
                XmlNodeList nodeParamMapperList = xmlUtil.GetNodeList(paths[1].Trim() + "/ParamMapper");
                if (nodeParamMapperList != null && nodeParamMapperList.Count > 0)
                {
                    foreach (XmlNode nodeMapper in nodeParamMapperList)
                    {
                        // Mappers with a missing or unknown FlowType resolve to UnKnown and are
                        // skipped entirely.
                        FlowType flowType = Extensions.ParseEnum<FlowType>(nodeMapper.Attributes["FlowType"]?.Value);
                        // A ParamMapper with no children adds nothing.
                        if (nodeMapper.HasChildNodes && flowType != FlowType.UnKnown)
                        {
                            foreach (XmlNode nodeMap in nodeMapper.ChildNodes)
                            {
                                string SrcEntId = nodeMap.Attributes["SrcEntId"]?.Value;
                                string condition = nodeMap.Attributes["Condition"]?.Value;
                                // Children without SrcEntId or Condition are skipped. So are
                                // non-element nodes such as comments and whitespace.
                                if (!String.IsNullOrWhiteSpace(SrcEntId)
                                    && !String.IsNullOrWhiteSpace(condition)
                                    && nodeMap.NodeType == XmlNodeType.Element)
                                {
                                    ParamMapper paramMapper = new ParamMapper
                                    {
                                        FlowType = flowType,
                                        SrcEntId = SrcEntId,
                                        Condition = condition,
                                    };

                                    if (nodeMap.HasChildNodes)
                                    {
                                        var nodes = nodeMap.ChildNodes;
                                        List<Param> localParams = new List<Param>();
                                        foreach (XmlNode item in nodes)
                                        {
                                            // Only element children become local params. Missing
                                            // attributes leave the matching property null.
                                            if (item.NodeType == XmlNodeType.Element)
                                            {
                                                string ParVal = item.Attributes["ParVal"]?.Value;
                                                string ParmNm = item.Attributes["ParmNm"]?.Value;
                                                string ParmEngNm = item.Attributes["ParmEngNm"]?.Value;
                                                Param param = new Param
                                                {
                                                    ParVal = ParVal,
                                                    ParmNm = ParmNm,
                                                    ParmEngNm = ParmEngNm,
                                                };
                                                localParams.Add(param);
                                            }
                                        }
                                        // LocalParams stays unset when no element children exist.
                                        // The getters check it for null and an empty count before
                                        // using it.
                                        if (localParams.Count > 0)
                                        {
                                            paramMapper.LocalParams = localParams;
                                        }
                                    }
                                    string key = flowType + "_" + SrcEntId;
                                    // A repeated flow type and SrcEntId pair replaces the earlier
                                    // mapper, so the last one in document order wins. The table is
                                    // static and entries are never removed, so calling this again
                                    // only adds or replaces entries.
                                    paramMapperDict.AddOrUpdate(key, paramMapper, (k, v) => v = paramMapper);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed. Mappers added before the failure remain in
                // the table.
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 参数数据加载完成事件
        /// </summary>
        public event Action ParamDataLoaded;

        private void OnParamDataLoaded()
        {
            // Raised synchronously on the thread that called InitData; with no subscribers nothing
            // happens.
            ParamDataLoaded?.Invoke();
        }

        #region 私有方法
        /// <summary>
        /// 新增或修改
        /// </summary>
        /// <param name="entId">实体id</param>
        /// <param name="paras">参数集合</param>
        private void AddOrUpdateData(string entId, List<Param> paras)
        {
            // The update delegate returns paras, so an existing entry for entId is replaced
            // outright rather than merged.
            this.paramDict.AddOrUpdate(entId, paras, (k, v) => v = paras);
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        private void ClearData()
        {
            if (this.paramDict != null) this.paramDict.Clear();
        }
        #endregion
        /// <summary>
        /// 比1大插入
        /// </summary>
        /// <param name="paramBigger1Lst"></param>
        /// <returns></returns>
        public ObservableCollection<Param> AddFordWardBigger1Y(ObservableCollection<Param> paramBigger1Lst)
        {
            // A null argument gets a new collection, so callers must use the return value to see
            // the entries. A non-null collection is modified in place and returned.
            if (paramBigger1Lst == null)
            {
                paramBigger1Lst = new ObservableCollection<Param>();
            }
            // Appends five fixed entries, each with the same ParmNm and ParmEngNm text and SeqNo
            // "2". They go at the end of whatever the collection already holds, and repeated calls
            // add duplicates.
            paramBigger1Lst.Add(new Param { ParmEngNm = "0.9", ParmNm = "0.9", ParVal = "52.55", SeqNo = "2" });
            paramBigger1Lst.Add(new Param { ParmEngNm = "0.85", ParmNm = "0.85", ParVal = "53.55", SeqNo = "2" });
            paramBigger1Lst.Add(new Param { ParmEngNm = "0.8", ParmNm = "0.8", ParVal = "54.55", SeqNo = "2" });
            paramBigger1Lst.Add(new Param { ParmEngNm = "0.75", ParmNm = "0.75", ParVal = "55.55", SeqNo = "2" });
            paramBigger1Lst.Add(new Param { ParmEngNm = "0.7", ParmNm = "0.7", ParVal = "56.55", SeqNo = "2" });
            return paramBigger1Lst;
        }
    }
}
