/*
 * Builds the topic strings and JSON request bodies used to request OHLC history from a market-data
 * service and to subscribe to bid/ask and last-price feeds, then turns the replies back into
 * candle data. Symbols pass through SetUniqueIdentification, which strips source prefixes and
 * appends term, type and group suffixes; both the bid/ask topic and the history body build on it.
 * The TradingEnum dispatchers choose a topic or body, with Symbol producing content and Cmdty
 * producing an empty string. A reply carries a group of JSON strings, and each one is decoded
 * separately into a price record.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Linq;
using Allemex.Common.TradingView.Model;

namespace Allemex.Common.TradingView
{
    public class TopicHelper
    {
        /// <summary>
        /// The identifier from SetUniqueIdentification is appended directly after this prefix,
        /// giving for example "EW_NOW_BID_ASK|USDCNYFX|".
        /// </summary>
        private static string BidAskSubscribeTopic = "EW_NOW_BID_ASK|";

        /// <summary>
        /// Slot {0} takes the adapted resolution and slot {1} takes the symbol with its "IDC|" and
        /// "FX|" prefixes removed.
        /// </summary>
        private static string OhlcSubscribeTopic = "EW_TICK_EXCHANGE_LAST_PRICE|{0}|FX|{1}";

        public static readonly string HistoryOhlcTopic = "REPEATER.V1.EWTMC.SERVICE.TX.TRF.INROHLC";
        public static readonly string TempOhlcTopic = "P_PAAAC_M_IRI100301191";

        public static string GetHistoryReqBody(string symbol, string resolution, string stTm = null, string edTm = null, string term = "SPOT")
        {
            // Any term other than the exact, case-sensitive "SPOT" is treated as REAL, so term
            // "REAL" yields an identifier such as "USDCNY-Z-KFX|".
            string type = term == "SPOT" ? "SPOT" : "REAL";
            string fixedSymbol = SetUniqueIdentification(symbol, term, type);
            resolution = ResolutionAdapter.ExchangeResolution2(resolution);
            if (!string.IsNullOrWhiteSpace(fixedSymbol))
            {
                OhlcFind find = new OhlcFind
                {
                    INR_DATA_IDF = fixedSymbol, OHLC_TYPE = resolution, PCSG_STDT_TM = stTm, PCSG_EDDT_TM = edTm
                };
                // Ignoring nulls leaves omitted start and end times, and the never-set BYSLDRC_CD,
                // out of the JSON instead of sending them as null.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                };
                return JsonConvert.SerializeObject(find, settings);
            }
            else
            {
                // Reached when the symbol is blank, because SetUniqueIdentification then returns
                // null.
                return null;
            }
        }

        public static ArrayList ExchangeResponse(string response, TradingEnum tEnum)
        {
            ArrayList list = new ArrayList();
            // A blank reply, or one containing the "EW.FCM.FF" marker, returns null rather than an
            // empty list, so callers must check for null.
            if (string.IsNullOrWhiteSpace(response) || response.Contains("EW.FCM.FF"))
            {
                return null;
            }

            switch (tEnum)
            {
                case TradingEnum.Symbol:
                        var tmp = JsonConvert.DeserializeObject<OhlcResponse>(response);
                        // A reply with no price group yields an empty list.
                        foreach (var ohlcQtTmp in tmp?.pRC_GRP ?? new string[0])
                        {
                            // Each group entry is itself a JSON string, so it is deserialized a
                            // second time into an OhlcVo.
                            var ohlcVo = JsonConvert.DeserializeObject<OhlcVo>(ohlcQtTmp);
                            // Element order is Unix time, high, open, low, close, and consumers
                            // read these arrays by position.
                            decimal[] ohlcQt = new decimal[]
                            {
                                TimeHelper.DateTimeToUnixUTC(ohlcVo.FullTime), ohlcVo.HGST_PRC, ohlcVo.OPNQTN_PRC, ohlcVo.LWST_PRC, ohlcVo.CLSQT_PRC
                            };
                            list.Add(ohlcQt);
                        }
                        break;
                    // Cmdty, and any enum value not listed, leaves the list empty.
                    case TradingEnum.Cmdty:
                        break;
            }
            return list;
        }

        public static Ohlc ExchangeResponseTemp(string response, TradingEnum tEnum)
        {
            // Unlike ExchangeResponse, a blank or marker reply gives an empty Ohlc instead of
            // null.
            if (string.IsNullOrWhiteSpace(response) || response.Contains("EW.FCM.FF"))
            {
                return new Ohlc();
            }
            Ohlc ohlc = new Ohlc();
            switch (tEnum)
            {
                case TradingEnum.Symbol:
                    var tmp = JsonConvert.DeserializeObject<OhlcResponse>(response);
                    if (tmp.pRC_GRP != null && tmp.pRC_GRP.Count() > 0)
                    {
                        // Only the last entry of the group is decoded, and earlier entries are
                        // ignored.
                        var EOhlcVo = JsonConvert.DeserializeObject<OhlcVo>(tmp.pRC_GRP.LastOrDefault());
                        ohlc.High = EOhlcVo.HGST_PRC;
                        ohlc.Low = EOhlcVo.LWST_PRC;
                        ohlc.Open = EOhlcVo.OPNQTN_PRC;
                        ohlc.Close = EOhlcVo.CLSQT_PRC;
                        ohlc.Time = TimeHelper.DateTimeToUnixUTC(EOhlcVo.FullTime);
                    }
                    break;
                case TradingEnum.Cmdty:
                    break;
            }
            return ohlc;
        }

        public static string SetTickQuoteTopic(string symbol, string term, string type)
        {
            string fixedSymbol = SetUniqueIdentification(symbol, term, type);
            // When the symbol is blank the identifier is null, and string.Format renders it as
            // empty, which leaves only the prefix.
            return string.Format("{0}{1}", BidAskSubscribeTopic, fixedSymbol);
        }

        public static string SetRealOHLCTopic(string symbol, string resolution)
        {
            // Prefixes are stripped here, but no term, type or group suffixes are added.
            string s = symbol.Replace("IDC|", "").Replace("FX|", "");
            // This uses ExchangeResolution, not the ExchangeResolution2 mapping that history
            // requests use.
            resolution = ResolutionAdapter.ExchangeResolution(resolution);
            return string.Format(OhlcSubscribeTopic, resolution, s);
        }

        /// <summary>
        /// 设置唯一标识
        /// </summary>
        /// <param name="symbol">唯一标示</param>
        /// <param name="term">日盘or夜盘信息</param>
        /// <param name="type">期现信息</param>
        /// <param name="group">商品信息</param>
        /// <returns>返回唯一标示</returns>
        public static string SetUniqueIdentification(string symbol, string term = "", string type = "", string group = "FX")
        {
            // Example: symbol "FX|USDCNY", term "REAL", type "REAL" becomes "USDCNY-Z-KFX|", while
            // term and type "SPOT" give "USDCNYFX|".
            if (!string.IsNullOrWhiteSpace(symbol) && !string.IsNullOrWhiteSpace(group))
            {
                symbol = symbol.Replace("IDC|", "").Replace("FX|", "");
                // A null term leaves tmpTerm null, so no branch matches and term interpolates as
                // empty. Unrecognised terms are kept verbatim.
                string tmpTerm=term?.ToUpper();
                if ("SPOT" == tmpTerm)
                    term = "";
                else if ("REAL" == tmpTerm)
                    term = "-" + "Z";
                else if ("NIGHT" == tmpTerm)
                    term = "-" + "Z";

                // Type matching is case-insensitive, and an unrecognised type is appended exactly
                // as given.
                if (string.IsNullOrWhiteSpace(type) || "SPOT" == type.ToUpper())
                    type = "";
                else if ("REAL" == type.ToUpper())
                    type = "-" + "K";
                else if ("NIGHT" == type.ToUpper())
                    type = "-" + "N";

                if (string.IsNullOrWhiteSpace(group))
                    group = "FX";
                return $"{symbol}{term}{type}{group}|";
            }
            return null;
        }
        /// <summary>
        /// Returns the history topic for Symbol and an empty string for every other value.
        /// </summary>
        public static string GetRequestTopic(TradingEnum tEnum)
        {
            string ret = "";
            switch (tEnum)
            {
                case TradingEnum.Symbol:
                    ret = HistoryOhlcTopic;
                    break;
                case TradingEnum.Cmdty:
                    ret = "";
                    break;
            }
            return ret;
        }
        public static string GetRequestTopicTemp(TradingEnum tEnum)
        {
            string ret = "";
            switch (tEnum)
            {
                case TradingEnum.Symbol:

                    ret = TempOhlcTopic;
                    break;
                case TradingEnum.Cmdty:
                    ret = "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Even for Symbol the result can be null, because GetHistoryReqBody returns null for a
        /// blank symbol.
        /// </summary>
        public static string GetRequestBody(TradingEnum tEnum, string symbol, string resolution, string stTm = null, string edTm = null, string term = "SPOT")
        {
            string ret = "";

            switch (tEnum)
            {
                case TradingEnum.Symbol:
                    ret = GetHistoryReqBody(symbol, resolution, stTm, edTm, term);
                    break;
                case TradingEnum.Cmdty:
                    ret = "";
                    break;
            }
            return ret;
        }

        public static string GetSubscribeTopic(TradingEnum tEnum, string symbol, string resolution, string term)
        {
            string ret = "";

            switch (tEnum)
            {
                case TradingEnum.Symbol:
                // The type is derived exactly as in GetHistoryReqBody, so any non-"SPOT" term adds
                // both the "-Z" and "-K" suffixes.
                string type = term == "SPOT" ? "SPOT" : "REAL";
                ret = SetTickQuoteTopic(symbol, term, type);
                    break;
                case TradingEnum.Cmdty:
                    ret = "";
                    break;
            }
            return ret;
        }

        public class OHLCFIND
        {
            public string INR_DATA_IDF { get; set; }
            public string OHLC_TYPE { get; set; }
        }

        /// <summary>
        /// Property names are serialized verbatim and become the JSON field names of the history
        /// request.
        /// </summary>
        public class OhlcFind
        {
            public string INR_DATA_IDF { get; set; }

            public string OHLC_TYPE { get; set; }

            public string BYSLDRC_CD { get; set; }
            public string PCSG_STDT_TM { get; set; }
            public string PCSG_EDDT_TM { get; set; }
        }
        public class OhlcResponse
        {
            public string pCSG_STDT_TM { get; set; }
            public string pCSG_EDDT_TM { get; set; }
            /// <summary>
            /// Each element is a JSON-encoded OhlcVo held as a string, not a nested object.
            /// </summary>
            public string[] pRC_GRP { get; set; }
        }
    }
}
