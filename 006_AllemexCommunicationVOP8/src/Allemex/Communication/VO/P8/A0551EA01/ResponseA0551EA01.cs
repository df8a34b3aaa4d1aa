/*
 * Carries the A0551EA01 response rows as a List of WtListGroup in a single field. The getter hands
 * back that same list object, so adding to it changes this response, and the property stays null
 * until the setter runs.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA01
{
    /// <summary>
    /// DEMT1110_위탁체결기업_조회_응답
    /// </summary>
    public class ResponseA0551EA01 : ResponseMsgBodyEntity
    {
        // 위탁_리스트_Group
        private List<WtListGroup> wtListGroups;
        /// <summary>
        /// 위탁_리스트_Group
        /// </summary>
        public List<WtListGroup> wtListGroup
        {
            get { return wtListGroups; }
            set { this.wtListGroups = value; }
        }
    }
}
