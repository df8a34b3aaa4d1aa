/*
 * Carries a response body of five list collections on top of ResponseMsgBodyEntity; each property
 * just reads and writes its own private field, with no validation, defaulting or copying.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K636
{
    /// <summary>
    /// 参加项目情况循环体Response类
    /// </summary>
    public class ResponseA0541K636 : ResponseMsgBodyEntity
    {

        #region Model
        /// <summary>
        /// With no initializer, this and the other lists stay null until something assigns them, so
        /// check for null before iterating.
        /// </summary>
        private List<IntrtEntrstInf> _IntrtEntrstInf;
        /// <summary>
        /// 招投标表集合
        /// </summary>
        public List<IntrtEntrstInf> IntrtEntrstInf
        {
            get { return _IntrtEntrstInf; }
            // The setter keeps the caller's list reference itself, so later changes to that list
            // show through this property.
            set { _IntrtEntrstInf = value; }
        }

        private List<EntrstCost> _EntrstCost;
        /// <summary>
        /// 专票信息
        /// </summary>
        public List<EntrstCost> EntrstCost
        {
            get { return _EntrstCost; }
            set { _EntrstCost = value; }
        }

        private List<EntrstWkcld> _EntrstWkcld;
        /// <summary>
        /// 年度完成工作量集合
        /// </summary>
        public List<EntrstWkcld> EntrstWkcld
        {
            get { return _EntrstWkcld; }
            set { _EntrstWkcld = value; }
        }

        private List<EntrstTprtFile> _EntrstTprtFile;
        /// <summary>
        /// 项目文件集合
        /// </summary>
        public List<EntrstTprtFile> EntrstTprtFile
        {
            get { return _EntrstTprtFile; }
            set { _EntrstTprtFile = value; }
        }

		 /// <summary>
		 /// The element type comes from the A0541K635 namespace, so changing that class also
		 /// changes this response's shape.
		 /// </summary>
		 private List<Allemex.Communication.VO.P8.A0541K635.InSNDRVTINTSETVO> _InSNDRVTINTSET;
        /// <summary>
        /// 项目新设备集合
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541K635.InSNDRVTINTSETVO> InSNDRVTINTSET
        {
            get { return _InSNDRVTINTSET; }
            set { _InSNDRVTINTSET = value; }
        }

        #endregion Model
    }
}
