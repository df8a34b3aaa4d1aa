/*
 * Seeds the common library's singletons by reflection: canned server answers are written into
 * private cache fields, and then the private loaders are called. Params fills the parameter cache
 * once per process. Products calls Params and Signed calls Products, so each of them can be used
 * alone. Company sets the current company and user, and Empowered adds product rights for a
 * company.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.Handle;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0541ET04;
using Allemex.Communication.VO.P8.A0541ET53;
using Allemex.Communication.VO.P8.A0541ET62;
using Xunit;

namespace Velritor.Tests.Common
{
    /// <summary>
    /// xUnit does not run test classes with the same collection name in parallel with each other.
    /// This matters because the seeds below change process-wide singletons.
    /// </summary>
    [CollectionDefinition("Common singletons")]
    public class CommonSingletons
    {
    }

    /// <summary>
    /// Stands in for the trading server: fills the caches the way their server answers would.
    /// </summary>
    internal static class CommonSeed
    {
        /// <summary>
        /// Covers public and non-public, instance and static members, so the singletons' private
        /// fields and loaders can be reached.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static bool paramsLoaded;

        public static object Call(object target, string method, params object[] args)
        {
            // A Type as target means a static member, invoked with a null instance. A missing name
            // makes GetMethod return null, and the Invoke call then throws.
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(method, Any).Invoke(target is Type ? null : target, args);
        }

        public static object Field(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetField(name, Any).GetValue(target is Type ? null : target);
        }

        public static Param P(string val, string nm, string seq = "1")
        {
            // The English name is the given name plus -en, and the sequence defaults to 1.
            return new Param { ParVal = val, ParmNm = nm, ParmEngNm = nm + "-en", SeqNo = seq };
        }

        /// <summary>The P1030C005 answer: product names (606827) and one plain entity (T01).</summary>
        public static void Params()
        {
            // The static flag turns later calls into no-ops, so the cache is seeded and InitData
            // runs once per process.
            if (paramsLoaded)
            {
                return;
            }
            // T01's parameters are given out of sequence order: 3, 1, 2.
            var resp = new ResponseP1030C005
            {
                EntGrp = new List<EntGrp>
                {
                    new EntGrp { SrcEntId = "606827", ParGrp = new List<Param> { P("P1", "外汇"), P("P2", "利率"), P("P3", "债券") } },
                    new EntGrp { SrcEntId = "T01", ParGrp = new List<Param> { P("03", "丙", "3"), P("01", "甲", "1"), P("02", "乙", "2") } }
                }
            };
            // The answer goes into DataCacheHandle's private memCache under its table code,
            // stamped with the current time. The code is then added to failTables before
            // ParamHandler's InitData runs.
            var cache = (ConcurrentDictionary<string, Allemex.Common.Handle.StaticData>)Field(DataCacheHandle.Instance, "memCache");
            cache["P1030C005"] = new Allemex.Common.Handle.StaticData { Data = resp, CacheTime = DateTime.Now };
            ((ArrayList)Field(DataCacheHandle.Instance, "failTables")).Add("P1030C005");
            ParamHandler.Instance.InitData();
            paramsLoaded = true;
        }

        /// <summary>The A0541ET53 answer: P1 and P2 under one first-level product.</summary>
        public static void Products()
        {
            Params();
            // The second-level products are listed P2 before P1, under first-level P0.
            var first = new FstPd
            {
                PdId = "P0",
                ScndPdGrp = new List<ScndPd> { new ScndPd { PdId = "P2", PdHierNm = "二级" }, new ScndPd { PdId = "P1", PdHierNm = "二级" } }
            };
            Call(ProductCache.Instance, "LoadProductsCache", new List<FstPd> { first });
        }

        public static void Company(string companyId, string roleId)
        {
            Environments.Instance.CurCompany = new CompanyInfo { CompanyId = companyId };
            Environments.Instance.CurUser = new UserInfo { TrdrIdntRlId = roleId, EntpOprId = "U1" };
        }

        /// <summary>The A0541ET04 answer for a company, merged by SignCache.Init.</summary>
        public static void Signed(string companyId, ResponseA0541ET04 resp)
        {
            Products();
            var datas = Field(SignCache.Instance, "_signDatas") as ConcurrentDictionary<string, ResponseA0541ET04>;
            // When the field holds no such dictionary, one is created and stored. This company's
            // answer then replaces any earlier one, and the private Init is called for the
            // company.
            if (datas == null)
            {
                datas = new ConcurrentDictionary<string, ResponseA0541ET04>();
                typeof(SignCache).GetField("_signDatas", Any).SetValue(SignCache.Instance, datas);
            }
            datas[companyId] = resp;
            Call(SignCache.Instance, "Init", companyId);
        }

        /// <summary>The A0541ET62 answer: the products the user is empowered for.</summary>
        public static void Empowered(string companyId, params string[] pdIds)
        {
            // Adds one PDGRP per id; with no ids the list stays empty.
            var resp = new ResponseA0541ET62 { PDGRP = new List<PDGRP>() };
            foreach (var pdId in pdIds)
            {
                resp.PDGRP.Add(new PDGRP { PDID = pdId });
            }
            Call(EmpowerCache.Instance, "AddToDic", companyId, resp);
        }
    }
}
