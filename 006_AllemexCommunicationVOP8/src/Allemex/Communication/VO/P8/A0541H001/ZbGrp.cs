using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541H001
{
    /// <summary>
    /// Data object for one bond tender's issuance details. Every field is carried as a string, so
    /// no format or range is checked here.
    /// </summary>
    public class ZbGrp
    {
        /// <summary>
        /// Backing field for BidStTm. It is public, so code that writes it directly skips the
        /// setter's null guard, and a blank value is only replaced on the next get.
        /// </summary>
        public string _bidsttm;

        /// <summary>
        ///应付国债代码
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }

        /// <summary>
        /// 投资者适当性标志
        /// </summary>
        public string BidInvAncStCd { get; set; }

        /// <summary>
        ///短种发行标志
        /// </summary>
        public string FnMkImtECD { get; set; }

        /// <summary>
        ///债券代码
        /// </summary>
        public string BondCd { get; set; }

        /// <summary>
        ///债券简称
        /// </summary>
        public string BondShrtNm { get; set; }

        /// <summary>
        ///全称
        /// </summary>
        public string BondFullNm { get; set; }

        /// <summary>
        ///债券类型代码
        /// </summary>
        public string BondTpCd { get; set; }

        /// <summary>
        ///发行人简称
        /// </summary>
        public string IssuInstShrtNm { get; set; }

        /// <summary>
        ///发行人名称
        /// </summary>
        public string IssuInstNm { get; set; }

        /// <summary>
        /// 发行人代码
        /// </summary>
        public string IssuInsID { get; set; }

        /// <summary>
        ///投标日
        /// </summary>
        public string BidInvDt { get; set; }

        /// <summary>
        ///开始时间
        /// </summary>
        public string BidStTm { get { if (_bidsttm == null || _bidsttm == string.Empty) { _bidsttm = StringUtil.NowTime(8); } return _bidsttm; } set { if (value != null) { _bidsttm = value; } } }

        /// <summary>
        /// The getter fills a null or empty value with StringUtil.NowTime(8) and keeps it.
        /// Assigning null is ignored, while assigning an empty string is stored and then refilled
        /// on the next read.
        /// </summary>
        private string _bidedtm;
        /// <summary>
        ///结束时间
        /// </summary>
        public string BidEdTm { get { if (_bidedtm == null || _bidedtm == string.Empty) { _bidedtm = StringUtil.NowTime(8); } return _bidedtm; } set { if (value != null) { _bidedtm = value; } } }

        /// <summary>
        ///缴款日
        /// </summary>
        public string PyMnyDt { get; set; }

        /// <summary>
        ///起息日
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        ///发行次数
        /// </summary>
        public string IssuNum { get; set; }

        /// <summary>
        ///期限(年)
        /// </summary>
        public string TrmYr { get; set; }

        /// <summary>
        ///期限(天)
        /// </summary>
        public string TrmDys { get; set; }

        /// <summary>
        ///剩余期限(期限)
        /// </summary>
        public string RsdTrm { get; set; }

        /// <summary>
        ///标的物标识
        /// </summary>
        public string BidInvObjMtdCd { get; set; }

        /// <summary>
        ///投标方式代码
        /// </summary>
        public string BidInvMtdCd { get; set; }

        /// <summary>
        ///票面利率
        /// </summary>
        public string FcIntRt { get; set; }

        /// <summary>
        ///发行价格/发行收益率    
        /// </summary>
        public string IssuCmsnRate { get; set; }

        /// <summary>
        ///最后交易日
        /// </summary>
        public string LstDt { get; set; }

        /// <summary>
        ///市场代码
        /// </summary>
        public string MktCd { get; set; }

        /// <summary>
        ///市场利率类型代码
        /// </summary>
        public string FnMktIntRtTpCd { get; set; }

        /// <summary>
        ///基点利率 
        /// </summary>
        public string BsIRt { get; set; }

        /// <summary>
        ///付息次数
        /// </summary>
        public string IntPymtCnt { get; set; }

        /// <summary>
        ///利息计算模式代码
        /// </summary>
        public string BondInIsuIssuRcrdInd { get; set; }

        /// <summary>
        ///中债报价&成交系统指示符
        /// </summary>
        public string CrsMktInd { get; set; }

        /// <summary>
        ///可做正回购指示符
        /// </summary>
        public string RcmmInd { get; set; }

        /// <summary>
        ///投标范围状态指示符
        /// </summary>
        public string BidScopStInd { get; set; }

        /// <summary>
        ///主报价商代码
        /// </summary>
        public string MainRsplTrdrID { get; set; }

        /// <summary>
        ///主报价商名称
        /// </summary>
        public string MainRsplTrdrNm { get; set; }

        /// <summary>
        ///可创设指示符
        /// </summary>
        public string FcsInd { get; set; }

        /// <summary>
        ///发行人可投标状态指示符
        /// </summary>
        public string IssuCanBidStInd { get; set; }

        /// <summary>
        ///附属一级交易商可投标状态指示符
        /// </summary>
        public string AdlFldCanBidStInd { get; set; }

        /// <summary>
        ///一级交易商可交易指示符
        /// </summary>
        public string Lvl1HlfUwrtCanTxnInd { get; set; }

        /// <summary>
        /// Both times get the StringUtil.NowTime(8) value at construction. A deserializer that
        /// never sets them therefore leaves this creation-time value, not one taken at first read.
        /// </summary>
        public ZbGrp()
        {
            // This writes the field directly, while the next line goes through the setter. Because
            // the value is non-null, both paths store the same kind of value.
            _bidsttm = StringUtil.NowTime(8);
            BidEdTm = StringUtil.NowTime(8);
        }
    }

}
