using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// Flat carrier of swap term fields, all held as strings, including amounts, prices and day
    /// counts; parsing is left to the consumer.
    /// </summary>
    public class BlockSkipModel
    {
        /// <summary>
        /// 方向
        /// </summary>
        public string TradeDirect { get; set; }
        /// <summary>
        /// 参考量
        /// </summary>
        public string RefVolume { get; set; }
        /// <summary>
        /// 参考价-ASK
        /// </summary>
        public string Ask { get; set; }
        /// <summary>
        /// 卖价点差
        /// </summary>
        public string SellPrcPntDif { get; set; }
        /// <summary>
        /// 买价点差
        /// </summary>
        public string BuyPrcPntDif { get; set; }
        /// <summary>
        /// 参考价-BID
        /// </summary>
        public string Bid { get; set; }
        /// <summary>
        /// 期限
        /// </summary>
        public string Tensor { get; set; }
        /// <summary>
        /// 对账单报送编码
        /// </summary>
        public string EntrstIttParyCLCd { get; set; }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string CcyEngCd { get; set; }
        /// <summary>
        /// 利率指数名称
        /// </summary>
        public string FtIRNm { get; set; }
        /// <summary>
        /// 对账单计息方式
        /// </summary>
        public string DrvtIntClMtdCd { get; set; }
        /// <summary>
        /// 对账单付息日和收息日所对应假期处理方式
        /// </summary>
        public string PySdIntArRlCd { get; set; }
        /// <summary>
        /// 对账单付息日和收息日所对应假期处理方式
        /// </summary>
        public string DrwSdIntArRlCd { get; set; }
        /// <summary>
        /// 重定利率周期代码
        /// </summary>
        public string RsetFrqCd { get; set; }
        /// <summary>
        /// 对账单期限对应假期
        /// </summary>
        public string ExDyAdjIn { get; set; }
        /// <summary>
        /// 对账单到期日展期日历的确定方式
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }
        /// <summary>
        /// 对账单到期日展期所对应的工作日列表
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0541MR47.FrCltIntRtWkCldInsnGRP> DrvtWkCldIDGrp { get; set; }
        /// <summary>
        /// 对账单付息日和收息日所对应的假期类型代码
        /// </summary>
        public string PyHolRlCd { get; set; }
        /// <summary>
        /// 对账单付息周期代码
        /// </summary>
        public string PySdIntPyFrqCd { get; set; }
        /// <summary>
        /// 对账单收息周期代码
        /// </summary>
        public string DrwSdIntPyFrqCd { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string ValueDay { get; set; }
        /// <summary>
        /// 长短头
        /// </summary>
        public string StubLoCd { get; set; }
        /// <summary>
        /// 复利计息
        /// </summary>
        public string WthrCmpdIntCmnt { get; set; }
        /// <summary>
        /// 利率计算频率代码
        /// </summary>
        public string IntRtClcFrqCd { get; set; }
        /// <summary>
        /// 利率计算方式代码
        /// </summary>
        public string IntRtClMtdCd { get; set; }
        /// <summary>
        /// 利率精度数值
        /// </summary>
        public string IntArRlCd { get; set; }
        /// <summary>
        /// 计息期限精度
        /// </summary>
        public string IntRtClcAcuryNval { get; set; }
        /// <summary>
        /// 定盘时点
        /// </summary>
        public string RsetLoCmnt { get; set; }
        /// <summary>
        /// 利率定盘IBOR替代方式描述文本
        /// </summary>
        public string RclClMtdCmnt { get; set; }

        /// <summary>
        /// 顺序倒推期限个数
        /// </summary>
        public string LastXDyObsvDayNval { get; set; }
        /// <summary>
        /// 倒推法期限个数
        /// </summary>
        public string RclYDayPrcNval { get; set; }
        /// <summary>
        /// 利率定盘方式描述
        /// </summary>
        public string IntrtRateDtermtion { get; set; }
        /// <summary>
        /// 延迟交割天数
        /// </summary>
        public string FxEdPyDlayNval { get; set; }
        /// <summary>
        /// 远期点计算方式延期天数
        /// </summary>
        public string SpotDlayDys { get; set; }
    }
}
