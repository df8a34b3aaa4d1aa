/*
 * Holds the result of the bond lookup: ResponseA0541H004 exposes a single list whose entries are
 * ZQVo objects, each carrying one bond's codes, names and market type as strings. Both classes
 * only store values; nothing here fills, sorts or checks them.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H004
{
    public class ResponseA0541H004 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///债券信息组  
        /// </summary>
        private List<ZQVo> zQGrp;

        /// <summary>
        /// Null until assigned, since the field has no initializer; code reading the response
        /// should check for null before iterating.
        /// </summary>
        public List<ZQVo> ZQGrp
        {
            get { return zQGrp; }
            set { zQGrp = value; }
        }
    }

    public class ZQVo
    {
        /// <summary>
        ///债券代码 
        /// </summary>
        private string fnMkImtECD;
        /// <summary>
        /// This property and BondCd carry the same description, but they are separate fields and
        /// neither is copied into the other.
        /// </summary>
        public string FnMkImtECD
        {
            get { return fnMkImtECD; }
            set { fnMkImtECD = value; }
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
        /// <summary>
        ///市场类型 
        /// </summary>
        private string mktCd;
        public string MktCd
        {
            get { return mktCd; }
            set { mktCd = value; }
        }
    }
}
