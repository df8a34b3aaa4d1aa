/*
 * Holds the body of a request message as seven string properties, each a plain get and set over
 * its own private field. It derives from RequestMsgBodyEntity, so instances can be used wherever
 * that base body type is expected, and no property checks, trims or converts what it is given.
 */
using Allemex.Communication.Msg;
using Allemex.Core;

namespace Allemex.Communication.VO.P8.A0541H003
{
    /// <summary>
    /// Every field stays null after the empty constructor runs, so a caller must set each value it
    /// needs before the body is used.
    /// </summary>
    public class RequestA0541H003 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 发行人在中国外汇交易中心上clientid
        /// </summary>
        private string bondBidInvIssuInfID;
        public string BondBidInvIssuInfID
        {
            get
            {
                return bondBidInvIssuInfID;
            }
            set
            {
                bondBidInvIssuInfID = value;
            }
        }

        /// <summary>
        /// 1表示邀请 0表示通知
        /// </summary>
        private string fnMkImtEcd;
        /// <summary>
        /// The flag is kept as a string and never checked, so any value other than 1 or 0 is stored
        /// exactly as given.
        /// </summary>
        public string FnMkImtEcd
        {
            get
            {
                return fnMkImtEcd;
            }
            set
            {
                fnMkImtEcd = value;
            }
        }

        /// <summary>
        /// 通知日期
        /// </summary>
        private string bidInvDt;
        /// <summary>
        /// The date is a free-form string, and no format is enforced here.
        /// </summary>
        public string BidInvDt
        {
            get
            {
                return bidInvDt;
            }
            set
            {
                bidInvDt = value;
            }
        }

        /// <summary>
        /// 发行人名称
        /// </summary>
        private string cstNm;
        public string CstNm
        {
            get
            {
                return cstNm;
            }
            set
            {
                cstNm = value;
            }
        }

        /// <summary>
        /// 发行人ID
        /// </summary>
        private string cstID;
        public string CstID
        {
            get
            {
                return cstID;
            }
            set
            {
                cstID = value;
            }
        }

        /// <summary>
        /// 发送方
        /// </summary>
        private string empeIdLandNm;
        public string EmpeIdLandNm
        {
            get
            {
                return empeIdLandNm;
            }
            set
            {
                empeIdLandNm = value;
            }
        }

        /// <summary>
        /// B拍单ID
        /// </summary>
        private string pdID;

        /// <summary>
        /// Backed by pdID; the setter stores the value unchanged, null included.
        /// </summary>
        public string PDID
        {
            get
            {
                return pdID;
            }

            set
            {
                pdID = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public RequestA0541H003()
        {

        }
    }
}
