/*
 * Carries the A0551EA03 result rows as a List of Group in a single field. The getter hands back
 * that same list object, and the property is null until the setter runs.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA03
{
    /// <summary>
    /// DEMT1120_FX거래_조회_응답
    /// </summary>
    public class ResponseA0551EA03 : ResponseMsgBodyEntity
    {
        // FX거래_조회_조회리스트
        private List<Group> groupList;
        /// <summary>
        /// FX거래_조회_조회리스트
        /// </summary>
        public List<Group> Group
        {
            get { return groupList; }
            set { this.groupList = value; }
        }
    }
}
