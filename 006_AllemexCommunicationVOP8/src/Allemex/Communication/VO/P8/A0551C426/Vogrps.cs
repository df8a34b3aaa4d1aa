using Allemex.Core;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551C426 {
    /// <summary>
    /// 日付グループ情報
    /// </summary>
    public class Vogrps
    {
        /// <summary>
        /// 取引開始日
        /// </summary>
        public string TxnSrtDt { get; set; }
        /// <summary>
        /// 取引成立日（価格決定日）
        /// </summary>
        public string PrcDt { get; set; }
        /// <summary>
        /// 契約期日
        /// </summary>
        public string ARExDat { get; set; }
        /// <summary>
        /// 決済期日
        /// </summary>
        public string ExDat { get; set; }
    }
}
