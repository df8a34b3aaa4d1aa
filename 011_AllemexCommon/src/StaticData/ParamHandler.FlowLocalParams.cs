using GalaSoft.MvvmLight.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Allemex.Common.StaticData
{
    public partial class ParamHandler
    {
        /// <summary>
        /// Registers an empty parameter list for a flow and entity. Nothing checks for an existing
        /// entry, so calling twice for the same flow and entity adds a second mapper, and the
        /// lookups below that use Find only ever see the first one.
        /// </summary>
        public static void InitInitDatas(UIFrame.Flow.FlowType flowType, string srcEntId)
        {
            if (ParamDictMap == null)
            {
                ParamDictMap = new List<ParamMapper>();
            }
            var mapper = new ParamMapper
            {
                SrcEntId = srcEntId,
                FlowType = flowType,
                LocalParams = new List<Communication.VO.P1.P1030C005.Param>()
            };
            ParamDictMap.Add(mapper);
        }

        public static void SetInitDatas(
            UIFrame.Flow.FlowType flowType,
            string srcEntId,
            Communication.VO.P1.P1030C005.Param param
        )
        {
            // Does nothing unless InitInitDatas has already registered a mapper for this flow
            // type.
            if ((ParamDictMap == null) || (ParamDictMap.Count < 1))
            {
                return;
            }
            // Prefers the mapper for both flow type and entity id; otherwise takes the first for the
            // flow type and overwrites its stored SrcEntId with the one passed in.
            var mapper = ParamDictMap.Find(d => d.FlowType == flowType && d.SrcEntId == srcEntId)
                ?? ParamDictMap.Find(d => d.FlowType == flowType);
            if (mapper == null)
            {
                return;
            }
            mapper.SrcEntId = srcEntId;
            // Stores a field-by-field copy, so later edits to the caller's param do not reach the
            // stored list. A null param throws here.
            var p = new Communication.VO.P1.P1030C005.Param
            {
                ParmEngNm = param.ParmEngNm,
                ParmNm = param.ParmNm,
                ParVal = param.ParVal,
                SeqNo = param.SeqNo
            };
            mapper.LocalParams.Add(p);
        }

        public static List<Communication.VO.P1.P1030C005.Param> GetParams(
            UIFrame.Flow.FlowType flowType,
            string srcEntId,
            string condition
        )
        {
            if ((ParamDictMap == null) || (ParamDictMap.Count < 1))
            {
                return null;
            }
            // Prefers a mapper matching both keys; otherwise the first that shares either key.
            var mapper = ParamDictMap.Find(d => d.FlowType == flowType && d.SrcEntId == srcEntId)
                ?? ParamDictMap.Find(d => d.FlowType == flowType || d.SrcEntId == srcEntId);
            if (mapper == null)
            {
                return null;
            }
            // With a null condition this is the live stored list, not a copy. Callers that change
            // it change the shared state.
            var result = mapper.LocalParams;
            if (condition != null)
            {
                // The condition is a regular expression tested against ParVal; params with blank
                // values are always dropped. An invalid pattern throws ArgumentException.
                result = mapper.LocalParams.Where(d =>
                    !string.IsNullOrWhiteSpace(d.ParVal) &&
                    System.Text.RegularExpressions.Regex.IsMatch(d.ParVal, condition)
                    ).ToList();
            }
            return result;
        }

        /// <summary>
        /// A non-null flowType selects by flow type and ignores srcEntId; only a null flowType
        /// selects by entity id. Every matching mapper gets its own cloned copy of paramList, and
        /// the first mapper's copy is returned. A null paramList throws.
        /// </summary>
        public static List<Communication.VO.P1.P1030C005.Param> RewriteParams(
            UIFrame.Flow.FlowType? flowType,
            string srcEntId,
            List<Communication.VO.P1.P1030C005.Param> paramList
        )
        {
            if ((ParamDictMap == null) || (ParamDictMap.Count < 1))
            {
                return null;
            }
            List<ParamMapper> mapper = null;
            if (flowType != null)
            {
                mapper = ParamDictMap.Where(d => d.FlowType == flowType).ToList();
            }
            else
            {
                mapper = ParamDictMap.Where(d => d.SrcEntId == srcEntId).ToList();
            }
            if ((mapper == null) || (mapper.Count < 1))
            {
                return null;
            }
            mapper.ForEach(
                d => d.LocalParams = paramList.Select(m => m.Clone() as Communication.VO.P1.P1030C005.Param).ToList()
                );
            return mapper[0].LocalParams;
        }

        public static void Release(UIFrame.Flow.FlowType flowType, string srcEntId)
        {
            if ((ParamDictMap == null) || (ParamDictMap.Count < 1))
            {
                return;
            }
            // Both flow type and entity id must match for removal, which is stricter than the
            // lookups above.
            var mapper = ParamDictMap.Find(d => d.FlowType == flowType && d.SrcEntId == srcEntId);
            if (mapper == null)
            {
                return;
            }
            ParamDictMap.Remove(mapper);
        }
    }
}
