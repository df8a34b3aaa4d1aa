/*
 * Builds the identifiers, message topics and JSON request bodies used to ask for quote data.
 * SetUniqueIdentification turns a symbol into a flat id by stripping known prefixes and appending
 * term, side and group codes. The tick topic and the history request body embed that id. The
 * real-time OHLC topic instead embeds the stripped symbol and a resolution code from
 * ConvertResolutionStr. OHLCFIND is the body the history request serializes.
 */
using Allemex.Common.UIFrame.Flow;
using Allemex.Core.Extension;
using Allemex.MQ;
using Newtonsoft.Json;
using System;

namespace Velritor.Frame.Helper
{
    public class QuoteHelper
    {
        public static readonly string HistoryOHCLTopic = "channels/QUOTE/QuOHLCInfoRp";

        public static string TickQuoteTopic = "/channels/QUOTE/PrcUpInf/2.0/{0}/FIXED_INCOME";

        public static string RealOHLCTopic = "/channels/QUOTE/CalOHLCInf/2.0/{0}/{1}/FIXED_INCOME";

        public static string SetUniqueIdentification(string symbol, string term = "", string type = "", string group = "FX")
        {
            // Returns null for a blank symbol or group. For example, ("RMB/MONEY/SPOT_ABC",
            // "SpotDate", "bid", "FX") yields "ABCSP_BIDFX_".
            if (!string.IsNullOrWhiteSpace(symbol) && !string.IsNullOrWhiteSpace(group))
            {
                symbol = symbol.Replace("RMB/MONEY/SPOT_", "").Replace("RMB/MONEY/SWAP_", "");
                // Term values other than these three pass through unchanged.
                if (term == "SpotDate") term = "SP";
                else if (term == "ONDate") term = "ON";
                else if (term == "TN") term = "";
                // The side match ignores case, and any other side text is appended as given.
                if (string.IsNullOrWhiteSpace(type) || "NONE" == type.ToUpper()) type = "";
                else if ("ASK" == type.ToUpper()) type = "_ASK";
                else if ("BID" == type.ToUpper()) type = "_BID";
                if (string.IsNullOrWhiteSpace(group)) group = "FIXED_INCOME";
                return symbol + term + type + group + "_";
            }
            return null;
        }
        private static string ConvertResolutionStr(string res)
        {
            // Any unlisted value, such as "2" or null, falls back to 1M; "240" becomes 4H.
            string ref_res = "1M";
            switch (res)
            {
                case "1": ref_res = "1M"; break;
                case "5": ref_res = "5M"; break;
                case "15": ref_res = "15M"; break;
                case "30": ref_res = "30M"; break;
                case "60": ref_res = "1H"; break;
                case "240": ref_res = "4H"; break;
                case "1D": ref_res = "1D"; break;
            }
            return ref_res;
        }
        public static string SetOHCLHstyReqBody(string symbol, string resolution)
        {
            string unquieId = SetUniqueIdentification(symbol, "", "", "FIXED_INCOME");
            resolution = ConvertResolutionStr(resolution);
            if (!string.IsNullOrWhiteSpace(unquieId))
            {
                OHLCFIND find = new OHLCFIND();
                find.INR_DATA_IDF = unquieId;
                find.OHLC_TYPE = resolution;
                // For symbol ABC and resolution 60, this gives
                // {"INR_DATA_IDF":"ABCFIXED_INCOME_","OHLC_TYPE":"1H"}.
                return JsonConvert.SerializeObject(find, new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
            }
            return null;
        }

        public static string SetTickQuoteTopic(string symbol)
        {
            var unquieId = SetUniqueIdentification(symbol, "", "", "FIXED_INCOME");
            // A null id formats as empty text, so a blank symbol yields a topic with an empty
            // segment.
            return string.Format(TickQuoteTopic, unquieId);
        }

        public static string SetRealOHLCTopic(string symbol, string resolution)
        {
            if (resolution == "Tick")
            {
                return SetTickQuoteTopic(symbol);
            }
            else
            {
                // Unlike the tick topic, this uses the stripped symbol without term, side or group
                // codes. For example, ("RMB/MONEY/SWAP_ABC", "60") gives
                // "/channels/QUOTE/CalOHLCInf/2.0/1H/ABC/FIXED_INCOME".
                var symbolStr = symbol.Replace("RMB/MONEY/SPOT_", "").Replace("RMB/MONEY/SWAP_", "");
                resolution = ConvertResolutionStr(resolution);
                return string.Format(RealOHLCTopic, resolution, symbolStr);
            }
        }
    }
    public class OHLCFIND
    {
        private string mINR_DATA_IDF;
        private string mOHLC_TYPE;

        public string INR_DATA_IDF { get => mINR_DATA_IDF; set => mINR_DATA_IDF = value; }
        public string OHLC_TYPE { get => mOHLC_TYPE; set => mOHLC_TYPE = value; }


    }
}
