using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Allemex.Common.Cache;
using Allemex.Common.StaticData;
using Allemex.Common.TradingView.Model;
using Allemex.Common.UIFrame;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Language;
using Allemex.Core.Logger;
using Allemex.Core.Skin;
using Allemex.Core.Utils;
using Allemex.MQ.Manager;
using Newtonsoft.Json;

namespace Allemex.Common.TradingView
{
    public class TradingViewHelper
    {
        public delegate void SendMsgDel();

        public delegate void IsLoaded();


        public bool IsLoad;
        private string _currentSymbol;
        private string _resolution;
        private string _language;
        private SkinEnum _skin;
        private List<Symbol> _symbols;
        private static Dictionary<string, string> _settingDic = new Dictionary<string, string>();
        private string _kLineSymbol;
        private string _kLineTerm;
        private MsgHandler _msgHandler;
        private string _realTimeData;
        private TradingEnum _tradingEnum;
        private Ohlc _ohlc;

        public event SendMsgDel sendMsgDel;
        public event IsLoaded isloaded;
        private static DispatcherTimer _timer = new DispatcherTimer();

        public TradingViewHelper(string symbol, string termEn, List<Symbol> symbols, TradingEnum t)
        {
            
            _language = LanguageManager.Instance.CurLanguage.ToString();
            _skin = ThemeManager.Instance.LastSkin;
            _ohlc = new Ohlc();
            _currentSymbol = symbol + TradingViewConstant.Comma + termEn;
            if (symbols != null && symbols.Count > 0)
            {
                List<string> parmList = new List<string> {TradingViewConstant.special, TradingViewConstant.allsymbol, TradingViewConstant.csvsymbol, TradingViewConstant.continoussymbol, TradingViewConstant.selfsymbol, TradingViewConstant.reusltsymbol};
                var param = ParamHandler.Instance.GetParamBySrcEntId(TradingViewConstant.ParSrcEntId);
                param.RemoveAll(d => parmList.Contains(d.ParVal));
                var symbolList = new List<Symbol>();
                foreach (var symb in symbols)
                {
                    foreach (var s in param)
                    {
                        var name = s.ParmNm;
                        if (s.ParVal == TradingViewConstant.special) continue;
                        if (s.ParVal == TradingViewConstant.csvsymbol || s.ParVal == TradingViewConstant.continoussymbol || s.ParVal == TradingViewConstant.selfsymbol)
                        {
                            name = TradingViewConstant.Exchange;
                        }
                        var sym = new Symbol
                        {
                            symbolCn = symb.symbolCn,
                            symbolEn = symb.symbolEn,
                            symbolId = symb.symbolId,
                            pricescale = symb.pricescale,
                            symbol = symb.symbol + TradingViewConstant.Comma + name
                        };
                        symbolList.Add(sym);
                    }
                }
                _symbols = symbolList;
            }
            _tradingEnum = t;
        }

        public static string TradingViewUrl()
        {
            if (_settingDic == null || _settingDic.Values.Count <= 0)
            {
                InitSetting();
            }
            return AppDomain.CurrentDomain.BaseDirectory + "Resources/trader/charting_library/bundles/tradingview.html";

        }


        private static void InitSetting()
        {
            try
            {
                 
                var configPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), @"Resources/trader/main-configs.xml");

                if (File.Exists(configPath))
                {
                    var xmlDoc = new XmlUtil(File.ReadAllText(configPath));
                    if (_settingDic.ContainsKey("Setting"))
                    {
                        _settingDic.Remove("Setting");
                    }
                    _settingDic.Add("Setting", xmlDoc.GetNodeInnerText("setting/charts_storage_url"));
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "配置文件错误:检查文件Resources/trader/main-configs.xml是否存在或配置是否正确");
            }
        }


        private static string GetConfig(string key)
        {
            string value;
            return _settingDic.TryGetValue(key, out value) ? value : null;
        }


        public string Init()
        {
            var countData = new TradingViewInitVo
            {
                currentSymbol = _currentSymbol,
                list = _symbols
            };
#if true

            if (string.IsNullOrEmpty(_language)) countData.language = string.IsNullOrEmpty(GetConfig("Setting")) ? "en" : (GetConfig("Setting").Contains("zh") ? "en" : "zh");
            else if (_language.Contains("zh")) countData.language = "en";
            else countData.language = "zh";
            countData.theme = _skin == SkinEnum.White ? "zh" : "en";
#endif
            return JsonConvert.SerializeObject(countData);
        }

        public string QueryHistoryData(string symbol1, string resolution1, long from, long to)
        {
            _ohlc = new Ohlc();
            string cont = TradingViewConstant.Exchange;
            var symbol = symbol1;
            if (symbol1.Contains(TradingViewConstant.Comma))
            {
                var split = symbol1.Split('.');
                symbol = split[0];
                cont = split[1];
            }
            _resolution = resolution1;
            var query = "";
            try
            {
                LogHelper.Info(@"查询K线图：" + symbol + "," + cont + "," + _resolution + "," + _tradingEnum);

                var resolution = ResolutionAdapter.ExchangeResolution2(_resolution);

                var ohlcVos = TradingViewCache.Instance.GetOhlcCache(string.Format("{0}_*_{1}", symbol, resolution),
                    _tradingEnum, cont);

                string startTime = null;
                string endTime = null;
                if (ohlcVos == null)
                {
                    ohlcVos = new ArrayList();
                }
                else
                {
                    startTime = TimeHelper.UnixToDateTimeLocal((long)((decimal[])(ohlcVos[0]))[0]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    endTime = TimeHelper.UnixToDateTimeLocal((long)((decimal[])(ohlcVos[ohlcVos.Count - 1]))[0]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                Subscribe(symbol, cont, _kLineSymbol, _kLineTerm);

                _kLineSymbol = symbol;
                _kLineTerm = cont;

                switch (_tradingEnum)
                {
                    case TradingEnum.Symbol:
                        
                        #region 合约
                        string ohlc = null, ohlcTemp = null;
                        try
                        {
                            var requestBody = TopicHelper.GetRequestBody(_tradingEnum, symbol, _resolution, startTime, endTime, cont);
                            ohlc = MQManager.Instance.MQSynRequest(new[] { TopicHelper.GetRequestTopic(_tradingEnum) }, requestBody);
                            if (string.IsNullOrEmpty(startTime) && string.IsNullOrEmpty(endTime) && !string.IsNullOrWhiteSpace(ohlc) && !ohlc.Contains(TradingViewConstant.Code404))
                            {//只有当第一次请求的时候才进行缓存
                                TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
                                {
                                    TradingViewCache.Instance.AddFile(ohlc, symbol, resolution, _tradingEnum, cont);
                                });
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.Error(@"查询K线图（query）:" + e);
                        }
                        try
                        {
                            var bodyTemp = TopicHelper.GetRequestBody(_tradingEnum, symbol, _resolution, null, null,
                                cont);
                            ohlcTemp = MQManager.Instance.MQSynRequest(
                                new[] {TopicHelper.GetRequestTopicTemp(_tradingEnum)}, bodyTemp);
                            _ohlc = TopicHelper.ExchangeResponseTemp(ohlcTemp, _tradingEnum);
                            switch (_resolution)
                            {
                                case TradingViewConstant.Minute15:
                                case TradingViewConstant.Minute30:
                                case TradingViewConstant.Hour:
                                    _ohlc.Time =
                                        TimeHelper.DateTimeToUnixUTC(
                                            TimeHelper.GetNextResolution(
                                                TimeHelper.UnixToDateTimeLocal((long)_ohlc.Time), _resolution));
                                    break;
                                case TradingViewConstant.Day:
                                    _ohlc.Time =
                                        TimeHelper.DateTimeToUnixUTC(
                                            TimeHelper.UnixToDateTimeLocal((long)_ohlc.Time).Date);
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            LogHelper.Error(@"查询K线图（tempQuery）:" + e);
                        }

                        if (!string.IsNullOrWhiteSpace(ohlc) && !ohlc.Contains(TradingViewConstant.Code404))
                        {
                            ohlcVos.AddRange(TopicHelper.ExchangeResponse(ohlc, _tradingEnum));
                        }

                        //跨周期转换
                        Ohlc ohlcnew = null;
                        ohlcVos = ResolutionAdapter.ExchangeResolution(resolution,_resolution, ohlcVos, ref ohlcnew);
                        if (ohlcnew != null)
                        {
                            if (string.IsNullOrWhiteSpace(ohlcTemp)||ohlcTemp.Contains(TradingViewConstant.Code404))
                            {
                                _ohlc = ohlcnew;
                            }
                            else
                            {
                                _ohlc.Open = ohlcnew.Open;
                                if (_ohlc.High < ohlcnew.High) _ohlc.High = ohlcnew.High;
                                if (_ohlc.Low > ohlcnew.Low) _ohlc.Low = ohlcnew.Low;
                            }
                            LogHelper.Debug("K线测试历史转入");
                        }

                        _ohlc.IsNew = true;
                        if (_ohlc.Open != decimal.Zero && _ohlc.Close != decimal.Zero)
                        {
                            switch (_resolution)
                            {
                                case TradingViewConstant.Minute1:
                                case TradingViewConstant.Minute3:
                                case TradingViewConstant.Minute5:
                                case TradingViewConstant.Minute15:
                                case TradingViewConstant.Minute30:
                                case TradingViewConstant.Hour:
                                case TradingViewConstant.Day:
                                    TaskQueryFactory.Instance.CreateTask().QueryAction(sleepSocket);
                                    break;
                            }
                        }
                        #endregion
                        break;
                    case TradingEnum.Cmdty:

                        break;
                }

                query = JsonConvert.SerializeObject(ohlcVos);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
            finally
            {
                if (IsLoad == false)
                {
                    IsLoad = true;
                    isloaded?.Invoke();
                }
            }

            return query;
        }

        private void OnTimed2(object sender, EventArgs e)
        {
            var price = _ohlc.Close;
            var r = new Random();
            price = price + Convert.ToDecimal(0.001 * r.Next(0, 100));
            _ohlc.Close = price;
            if (_ohlc.High < price) _ohlc.High = price;
            if (_ohlc.Low > price) _ohlc.Low = price;
            _realTimeData = JsonConvert.SerializeObject(_ohlc);
            sendMsgDel?.Invoke();
        }

        private void Subscribe(string newSymbol, string newcont, string oldSymbol, string oldcont)
        {
            if (!string.IsNullOrEmpty(oldSymbol))
            {
                if (_msgHandler!=null)
                {
                    _msgHandler.OnMsg -= Hadler;
                }
                //取消订阅
                MQManager.Instance.UnSubscribe(new[] { TopicHelper.GetSubscribeTopic(_tradingEnum, oldSymbol, "K", oldcont) }, _msgHandler);
            }
            _msgHandler = MQManager.Instance.Subscribe(new[] { TopicHelper.GetSubscribeTopic(_tradingEnum, newSymbol, "K", newcont) });
            if (_msgHandler != null) _msgHandler.OnMsg += Hadler;
        }

        public string RealTimeDate()
        {
            return _realTimeData;
        }

        private void Hadler(string topic, string subType, string msg)
        {
            if (string.IsNullOrWhiteSpace(msg) || !_ohlc.IsNew)
            {
                return;
            }
            if (_tradingEnum != TradingEnum.Symbol)
            {
                return;
            }
            var tick = JsonConvert.DeserializeObject<TickVo>(msg);
            LogHelper.Debug(@"K线实时计算原始数据：" + tick.FullTime + "," + tick.MDLRATE);
            Hanlder(tick);
        }

        #region TickMQ推送

        private void Hanlder(TickVo d)
        {
            if (string.IsNullOrEmpty(d.FullTime)) return;
            var dTime = d.FullTime.ParseDateNullValue(TradingViewConstant.DateTimeFormat).Value;

            switch (_resolution)
            {
                case TradingViewConstant.Minute1:
                    #region day

                    var oldMin = dTime.Date.AddHours(dTime.Hour);
                    oldMin = oldMin.AddMinutes(dTime.Minute);
                    if (oldMin == TimeHelper.UnixToDateTimeLocal((long)_ohlc.Time))
                    {
                        _ohlc.Close = d.MDLRATE;

                        if (_ohlc.High < d.MDLRATE || _ohlc.High == decimal.Zero) _ohlc.High = d.MDLRATE;
                        if (_ohlc.Low > d.MDLRATE || _ohlc.Low == decimal.Zero) _ohlc.Low = d.MDLRATE;
                    }
                    else
                    {
                        _ohlc.Open = d.MDLRATE;
                        _ohlc.High = d.MDLRATE;
                        _ohlc.Low = d.MDLRATE;
                        _ohlc.Close = d.MDLRATE;
                        _ohlc.Time = TimeHelper.DateTimeToUnixMinuteUTC(d.FullTime);
                    }

                    #endregion

                    break;
                case TradingViewConstant.Minute3:
                case TradingViewConstant.Minute5:
                case TradingViewConstant.Minute15:
                case TradingViewConstant.Minute30:
                case TradingViewConstant.Hour:
                    #region week

                    if (_ohlc.Time != decimal.Zero)
                    {
                        var start =
                            TimeHelper.UnixToDateTimeLocal(
                                (long)(_ohlc.Time + decimal.Parse(_resolution) * 60 * 1000));

                        if (dTime < start)
                        {
                            _ohlc.Close = d.MDLRATE;
                            if (_ohlc.High < d.MDLRATE || _ohlc.High == decimal.Zero)
                                _ohlc.High = d.MDLRATE;
                            if (_ohlc.Low > d.MDLRATE || _ohlc.Low == decimal.Zero)
                                _ohlc.Low = d.MDLRATE;
                        }
                        else
                        {
                            _ohlc.Open = d.MDLRATE;
                            _ohlc.High = d.MDLRATE;
                            _ohlc.Low = d.MDLRATE;
                            _ohlc.Close = d.MDLRATE;
                            _ohlc.Time =
                                TimeHelper.DateTimeToUnixUTC(TimeHelper.GetNextResolution(dTime, _resolution));
                        }
                    }
                    else
                    {
                        _ohlc.Open = d.MDLRATE;
                        _ohlc.High = d.MDLRATE;
                        _ohlc.Low = d.MDLRATE;
                        _ohlc.Close = d.MDLRATE;
                        _ohlc.Time = TimeHelper.DateTimeToUnixUTC(TimeHelper.GetNextResolution(dTime, _resolution));
                    }

                    #endregion
                    break;
                case TradingViewConstant.Day:
                    #region other

                    if (dTime.Date == TimeHelper.UnixToDateTimeLocal((long)_ohlc.Time))
                    {
                        _ohlc.Close = d.MDLRATE;
                        if (_ohlc.High < d.MDLRATE || _ohlc.High == decimal.Zero)
                            _ohlc.High = d.MDLRATE;
                        if (_ohlc.Low > d.MDLRATE || _ohlc.Low == decimal.Zero)
                            _ohlc.Low = d.MDLRATE;
                    }
                    else
                    {
                        _ohlc.Open = d.MDLRATE;
                        _ohlc.High = d.MDLRATE;
                        _ohlc.Low = d.MDLRATE;
                        _ohlc.Close = d.MDLRATE;

                        var dt = d.FullTime.ParseDateNullValue(TradingViewConstant.DateTimeFormat);
                        if (dt != null) _ohlc.Time = TimeHelper.DateTimeToUnixUTC(dt.Value.Date);
                        else
                        {
                            return;
                        }
                    }

                    #endregion
                    break;
                default:
                    return;
            }
            PushRealTimeData();
        }

        #endregion

        private void sleepSocket()
        {
            Thread.Sleep(500);
            PushRealTimeData();
        }

        private void PushRealTimeData()
        {
            LogHelper.Debug("收到k线推送：" + _resolution + "," + TimeHelper.UnixToDateTimeLocal((long)_ohlc.Time));
            _realTimeData = JsonConvert.SerializeObject(_ohlc);
            sendMsgDel?.Invoke();
        }
    }
}
