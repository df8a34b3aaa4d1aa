/*
 * Holds the reply to the bid request: scalar details of the bond, tenor, bidding method and
 * coefficient, plus two lists of bid-position rows. Both lists use the nested BWZJGrp class as
 * their element type, so the same four fields describe each row in either list. Nothing here
 * initializes the lists, so either may be null when no value was assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H017
{
    public class ResponseA0541H017 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///债券代码 
        /// </summary>
        private string bondCd;
        public string BondCd
        {
            get { return bondCd; }
            set { bondCd = value; }
        }
        /// <summary>
        ///期限-年份
        /// </summary>
        private string trmYr;
        public string TrmYr
        {
            get { return trmYr; }
            set { trmYr = value; }
        }
        /// <summary>
        ///投标招标方式编码 
        /// </summary>
        private string bidInvMtdcd;
        public string BidInvMtdcd
        {
            get { return bidInvMtdcd; }
            set { bidInvMtdcd = value; }
        }
        /// <summary>
        ///投标系数 
        /// </summary>
        private string issuNum;
        public string IssuNum
        {
            get { return issuNum; }
            set { issuNum = value; }
        }
        /// <summary>
        ///招标详细信息组  
        /// </summary>
        private List<BWZJGrp> bwscGrp;

        /// <summary>
        /// Element type is the same BWZJGrp as BwzjGrp below, so any change to that nested class
        /// affects both lists.
        /// </summary>
        public List<BWZJGrp> BwscGrp
        {
            get { return bwscGrp; }
            set { bwscGrp = value; }
        }
        /// <summary>
        ///附加字段状态标志 
        /// </summary>
        private string adlFldStind;

        public string AdlFldStind
        {
            get { return adlFldStind; }
            set { adlFldStind = value; }
        }
        /// <summary>
        ///标位中间价信息  
        /// </summary>
        private List<BWZJGrp> bwzjGrp;

        public List<BWZJGrp> BwzjGrp
        {
            get { return bwzjGrp; }
            set { bwzjGrp = value; }
        }

        /// <summary>
        /// Nested inside ResponseA0541H017, so code elsewhere must refer to it as
        /// ResponseA0541H017.BWZJGrp.
        /// </summary>
        public class BWZJGrp
        {
            /// <summary>
            ///系统业务号 
            /// </summary>
            private string sn;
            public string Sn
            {
                get { return sn; }
                set { sn = value; }
            }
            /// <summary>
            ///标位价值（标位利率，等）
            /// </summary>
            private string bidBdVal;
            /// <summary>
            /// Stored as text, so a bid rate and a bid price both fit the same field without
            /// conversion; the reader decides how to interpret it.
            /// </summary>
            public string BidBdVal
            {
                get { return bidBdVal; }
                set { bidBdVal = value; }
            }
            /// <summary>
            ///标位中间价 
            /// </summary>
            private string bdInmrg;
            public string BdInmrg
            {
                get { return bdInmrg; }
                set { bdInmrg = value; }
            }
            /// <summary>
            ///标位共识率 
            /// </summary>
            private string bdEpcptRate;
            /// <summary>
            /// Kept as a string like the other values, so no percentage scaling or parsing is
            /// applied here.
            /// </summary>
            public string BdEpcptRate
            {
                get { return bdEpcptRate; }
                set { bdEpcptRate = value; }
            }
        }

    }
}
