/*
 * Response message body with two strings, CstID and CcyPairEngShtNm, and a list of DeadLineInfo
 * entries, all stored in private fields and returned unchanged.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z001
{
    /// <summary>
    /// 온라인매입매도마감시간조회응답
    /// </summary>
    public class ResponseA0551Z001 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 매매기준율통화영문약어명
        /// </summary>
        private string ccyPairEngShtNm;
        /// <summary>
        /// 그룹
        /// </summary>
        private List<DeadLineInfo> transactionlistGroup;

        /// <summary>
        /// Backed by custID, like the request's CstID.
        /// </summary>
        public string CstID
        {
            get
            {
                return custID;
            }

            set
            {
                custID = value;
            }
        }

        public string CcyPairEngShtNm
        {
            get
            {
                return ccyPairEngShtNm;
            }

            set
            {
                ccyPairEngShtNm = value;
            }
        }

        /// <summary>
        /// Returns the stored List reference itself. It stays null until set, and edits made
        /// through the returned list change this response's contents.
        /// </summary>
        public List<DeadLineInfo> TransactionlistGroup
        {
            get
            {
                return transactionlistGroup;
            }

            set
            {
                transactionlistGroup = value;
            }
        }
    }
}
