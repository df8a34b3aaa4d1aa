/*
 * Response body returning three order record IDs, reminder settings and a Grp list of MegerVO
 * rows.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H073
{
    public class ResponseA0541H073 : Msg.ResponseMsgBodyEntity
    {
        //위탁주문기록ID
        public string CstEntrstOrdrRcrdID { get; set; }
        //위탁분산주문기록ID
        public string CstEntrstDstrDlRcrdID { get; set; }
        //1차분산주문기록ID
        public string Lvl1HlfDstrOrdrRcrdID { get; set; }
        /// <summary>
        /// Grp has no initializer, so it stays null until it is set; check for null before
        /// iterating.
        /// </summary>
        public List<MegerVO> Grp { get; set; }
        //자동알림여부
        public string AutoRmndrInd { get; set; }
        //알림횟수내용
        public string RmndrCntDsc { get; set; }

    }
}
