using Allemex.Core;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551C424 {
    /// <summary>
    /// 銘柄情報バリエーションIDリスト
    /// </summary>
    public class CmdtyARVrtyIDList
    {
        /// <summary>
        /// 銘柄情報バリエーションID
        /// </summary>
        public string CmdtyARVrtyID { get; set; }
    }

    /// <summary>
    /// コードリスト
    /// </summary>
    public class LcsCdList
    {
        /// <summary>
        /// 現地現物コード
        /// </summary>
        public string LCSCd { get; set; }
    }
}
