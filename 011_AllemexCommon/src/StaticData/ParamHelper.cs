/*
 * Copies Param objects and wraps them in observable collections for UI binding. ParamMapper is the
 * record that ParamHandler stores per flow type and entity id. Clone copies four fields into a new
 * Param. ToObservableCollection reuses the same item objects, while
 * ToObservableCollectionWithClone copies each item through Clone. On null input, isSafe chooses
 * between an empty result (true, the default) and null (false).
 */
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Allemex.Common.StaticData
{
    public class ParamHelper
    {
        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static Communication.VO.P1.P1030C005.Param Clone(Communication.VO.P1.P1030C005.Param param, bool isSafe = true)
        {
            if (param == null)
            {
                // The copy is shallow and covers only SeqNo, ParVal, ParmNm and ParmEngNm. Any
                // other members of Param keep their defaults.
                return isSafe == true ? new Communication.VO.P1.P1030C005.Param() : null;
            }

            return new Communication.VO.P1.P1030C005.Param
            {
                SeqNo = param.SeqNo,
                ParVal = param.ParVal,
                ParmNm = param.ParmNm,
                ParmEngNm = param.ParmEngNm,
            };
        }

        /// <summary>
        /// List<Param>转换成Observable<Param>（不克隆）
        /// </summary>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static ObservableCollection<Communication.VO.P1.P1030C005.Param> ToObservableCollection(
            List<Communication.VO.P1.P1030C005.Param> paramList,
            bool isSafe = true
        )
        {
            if (paramList == null)
            {
                // The items are shared with paramList, so editing an item here changes the
                // caller's object. Adding or removing items later in either collection does not
                // affect the other.
                return isSafe == true ? new ObservableCollection<Communication.VO.P1.P1030C005.Param>() : null;
            }
            var observableList = new ObservableCollection<Communication.VO.P1.P1030C005.Param>();
            foreach (var item in paramList)
            {
                observableList.Add(item);
            }
            return observableList;
        }

        /// <summary>
        /// IEnumerable<Param>转换成Observable<Param>（克隆）
        /// </summary>
        /// <param name="paramList"></param>
        /// <returns></returns>
        public static ObservableCollection<Communication.VO.P1.P1030C005.Param> ToObservableCollectionWithClone(
            IEnumerable<Communication.VO.P1.P1030C005.Param> paramList,
            bool isSafe = true
        )
        {
            if (paramList == null)
            {
                return isSafe == true ? new ObservableCollection<Communication.VO.P1.P1030C005.Param>() : null;
            }
            var observableList = new ObservableCollection<Communication.VO.P1.P1030C005.Param>();
            foreach (var item in paramList)
            {
                // Clone runs with the default isSafe, so a null element becomes an empty Param
                // rather than a null entry.
                var tmp = Clone(item);
                observableList.Add(tmp);
            }
            return observableList;
        }
    }

    /// <summary>
    /// The key is FlowType together with SrcEntId. GetParams filters with its own condition
    /// argument, not with Condition. RewriteParams replaces LocalParams with a new list of clones.
    /// </summary>
    public class ParamMapper
    {
        public UIFrame.Flow.FlowType FlowType { get; set; }
        public string SrcEntId { get; set; }
        public string Condition { get; set; }
        public List<Communication.VO.P1.P1030C005.Param> LocalParams { get; set; }
    }
}
