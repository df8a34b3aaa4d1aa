/*
 * Carries the query fields of a bond lookup request as plain string properties on top of
 * RequestMsgBodyEntity, with no validation or logic of its own.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H004
{
    public class RequestA0541H004 : RequestMsgBodyEntity
    {
        /// <summary>
        ///返回记录数 
        /// </summary>
        private string maxRcrdNum;
        /// <summary>
        /// Kept as a string, so no parsing or range check happens here; the count is passed on
        /// exactly as the caller sets it, and stays null if never set.
        /// </summary>
        public string MaxRcrdNum
        {
            get { return maxRcrdNum; }
            set { maxRcrdNum = value; }
        }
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
        ///债券简称 
        /// </summary>
        private string bondShrtNm;
        public string BondShrtNm
        {
            get { return bondShrtNm; }
            set { bondShrtNm = value; }
        }
        /// <summary>
        ///债券全称 
        /// </summary>
        private string bondFullNm;
        public string BondFullNm
        {
            get { return bondFullNm; }
            set { bondFullNm = value; }
        }
    }
}
