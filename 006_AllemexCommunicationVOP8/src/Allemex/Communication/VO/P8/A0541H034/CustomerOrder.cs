using GalaSoft.MvvmLight;
using System.Globalization;

namespace Allemex.Communication.VO.P8.A0541H034
{
    /// <summary>
    /// 请求委托信息实体
    /// </summary>
    public class CustomerOrder
    {
        /// <summary>
        /// Raw backing value for OrdrTotWinBidNum. The setter stores it unchanged, and the getter
        /// normalizes it on every read.
        /// </summary>
        public string ordrtotwinbidnum;
        /// <summary>
        /// 债券投发ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 客户委托ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        /// <summary>
        /// 债券编码
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm { get; set; }
        /// <summary>
        /// 债券简称
        /// </summary>
        public string BondShrtNm { get; set; }
        /// <summary>
        /// 期限年份
        /// </summary>
        public string TrmYr { get; set; }
        /// <summary>
        /// 发行次数
        /// </summary>
        public string IssuNum { get; set; }
        /// <summary>
        /// 交易数量/金额代码
        /// </summary>
        public string TxnNumUnCd { get; set; }
        /// <summary>
        /// 订单总量
        /// </summary>
        public string OrdrTotWinBidNum
        {
            // The getter always returns a numeric string. For example, "100.50" reads as "100.5"
            // (with the current culture's decimal separator), "1e3" as "1000", and null, empty or
            // unparseable text as "0".
            get
            {
                // A null or empty value is turned into "" here, which then fails to parse and
                // yields "0".
                if (string.IsNullOrEmpty(ordrtotwinbidnum))
                {
                    ordrtotwinbidnum = "";
                }
                var d = 0d;
                // If parsing fails, d is left at 0, so bad input never throws. The server's text is
                // parsed in the invariant culture; the result is formatted in the current culture,
                // in which callers parse it back.
                double.TryParse(ordrtotwinbidnum, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d);
                return d.ToString();
            }
            set
            {
                // No validation is done here, so any text is accepted.
                ordrtotwinbidnum = value;
            }
        }
        /// <summary>
        /// 金融市场交易品种代码
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 退票方式代码
        /// </summary>
        public string TsInstCd { get; set; }
        /// <summary>
        /// 发行方编号
        /// </summary>
        public string IssuInsID { get; set; }
        /// <summary>
        /// 发行方名称
        /// </summary>
        public string IssuInstNm { get; set; }
        /// <summary>
        /// 分销方式代码
        /// </summary>
        public string DstrMtdCd { get; set; }
        /// <summary>
        /// 分销贴息方式代码
        /// </summary>
        public string DstrEpsRetMtdCd { get; set; }
        /// <summary>
        /// 中标缴款状态标志
        /// </summary>
        public string WinBidCfmStInd { get; set; }
        /// <summary>
        /// 公开市场投放机动投标量
        /// </summary>
        public string BondInvtBsnPOrrBidNum { get; set; }
        /// <summary>
        /// 投资日期
        /// </summary>
        public string BidInvDt { get; set; }
        public CustomerOrder()
        {
        }
    }
}
