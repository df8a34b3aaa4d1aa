using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E206
{        
	/// <summary>
    /// 解約後使用希望通貨金額照会
    /// </summary>
    public class ResponseA0551E206 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Ａレートスワップポイント数（クローズ予定日）
        /// </summary>
        public string FrCltFxTCIASDSwpPtNum { get; set; }
        /// <summary>
        /// Ａレートスワップポイント数（アドバンス日）
        /// </summary>
        public string InAdvSDSwpPtNum { get; set; }
        /// <summary>
        /// Ａレートクローズ予定日売値
        /// </summary>
        public string FrCltFxTnCstNrEndPrc { get; set; }
        /// <summary>
        /// Ａレートクローズ予定日スワップポイント数
        /// </summary>
        public string FrCltFxTnCstSwpPtNum { get; set; }
        /// <summary>
        /// Ａレートクローズ予定日買値
        /// </summary>
        public string FrCltFxTnCstDstlPrc { get; set; }
        /// <summary>
        /// 約定決済時売値
        /// </summary>
        public string CostNrEndPrc { get; set; }
        /// <summary>
        /// 約定決済時スワップポイント数
        /// </summary>
        public string CostSwpPtNum { get; set; }
        /// <summary>
        /// 約定決済時買値
        /// </summary>
        public string CostDstlPrc { get; set; }
        /// <summary>
        /// （約定時Ｂレート－前日Ｂレート）の差（Ｆレートを換算）
        /// </summary>
        public string CostFltPntDif { get; set; }
        /// <summary>
        /// （前日Ｂレート－前々日Ｂレート）の差（Ｆレートを換算）
        /// </summary>
        public string LstPrFltPntDif { get; set; }
        /// <summary>
        /// Ａレートクローズ予定日売値(Ａレート→アドバンス通貨)
        /// </summary>
        public string FrCltFxTnCstIAdvSDPrc { get; set; }
        /// <summary>
        /// Ａレートクローズ予定日売値(Ａレート→指定通貨)
        /// </summary>
        public string FrCltFxTnInASDCostPrc { get; set; }
        /// <summary>
        /// オファー有効時間
        /// </summary>
        public string OfrVldTm { get; set; }
        /// <summary>
        /// ヘッジＦＸ取引ＩＤ
        /// </summary>
        public string HQAhnTrID { get; set; }
        /// <summary>
        /// 損益通貨コード
        /// </summary>
        public string PftAndLossCcyCd { get; set; }
        /// <summary>
        /// ヘッジＦＸ取引ｄｅｎｏｍｉｎａｔｏｒ（Ａ）損益金額
        /// </summary>
        public string FrCltFxTnDPAndLossAmt { get; set; }
        /// <summary>
        /// ヘッジＦＸ取引ｎｕｍｅｒａｔｏｒ（Ｂ）損益金額
        /// </summary>
        public string FrCltFxTnBPAndLossAmt { get; set; }
        /// <summary>
        /// 相場提供種別コード
        /// </summary>
        public string FnMktOfrTpCd { get; set; }
        /// <summary>
        /// 自社買値(S/N) フォーマット "★.★★★"
        /// </summary>
        public string SrcTxCstPrc { get; set; }
        /// <summary>
        /// 注文日
        /// </summary>
        public string FixExRtDt { get; set; }
        /// <summary>
        /// 処理種別コード
        /// </summary>
        public string PrcTpCd { get; set; }

        /// <summary>
        /// Leaves every property null, so a field absent from the reply stays null rather than
        /// empty. Each value is held as a string, exactly as received; any numeric parsing of
        /// rates, swap points or amounts has to happen where they are read, and must handle null. A
        /// public parameterless constructor with public setters lets the object be created first
        /// and filled by assignment afterwards.
        /// </summary>
        public ResponseA0551E206()
        {
          
        }
    }
}
