using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H110
{
    /// <summary>
    /// 发行信息接口V110
    /// </summary>
    public class ISSUPO
    {
        /// <summary>
        /// 债券全称
        /// </summary>
        public string BondFullNm { get; set; }
        /// <summary>
        /// 债券付息方式代码
        /// </summary>
        public string BondCpnTpCd { get; set; }
        /// <summary>
        /// 债券发行价
        /// </summary>
        public string BondIssuPrc { get; set; }
        /// <summary>
        /// 债券兑付情况代码
        /// </summary>
        public string BondDdlnTpCd { get; set; }
        /// <summary>
        /// 债券发行时票面加权平均利率(年利率，小数表示)
        /// </summary>
        public string BondOvrlYld { get; set; }
        /// <summary>
        /// 债券剩余付息频次
        /// </summary>
        public string IntPymtFrq { get; set; }
        /// <summary>
        /// 发行日期
        /// </summary>
        public string IssuDt { get; set; }

        /// <summary>
        /// 起息日期
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// 预测兑付日
        /// </summary>
        public string FrcstPyDt { get; set; }
        /// <summary>
        /// 计息基准利率类型代码
        /// </summary>
        public string BsIRtTpCd { get; set; }
        /// <summary>
        /// 债券利差
        /// </summary>
        public string IntArInMrg { get; set; }
    }
}
