/*
 * Shows open, high, low, close and rise-and-fall figures for one symbol and term by combining a
 * one-off snapshot with a live tick stream. ChangeSymbol drives everything: it clears the cached
 * close and OHLC, swaps the message-queue subscription, then fetches the current period
 * synchronously. The snapshot fills _ohlc and _close. Each later tick widens _ohlc's high and low
 * and recomputes the change against _close. All text updates go through the dispatcher so they run
 * on the UI thread, and errors from either path are passed to the exception manager there.
 */
using Allemex.Common.TradingView;
using Allemex.Common.TradingView.Model;
using Allemex.Core.Ex;
using Allemex.MQ.Manager;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl.TradingView
{
    /// <summary>
    /// TickOhlcControl.xaml 的交互逻辑
    /// </summary>
    public partial class TickOhlcControl : UserControl
    {
        private string _scrCode;
        private string _scrTerm;
        /// <summary>
        /// _subscribeCode and _subscribeTerm hold the topic currently subscribed, so the next
        /// ChangeSymbol can drop it; a null _subscribeCode means nothing is subscribed yet.
        /// </summary>
        private string _subscribeCode;
        private string _subscribeTerm;

        // 关闭时价
        private decimal _close;
        /// <summary>
        /// Passed to every TopicHelper call to pick the topics, request bodies and response
        /// parsing.
        /// </summary>
        private TradingEnum _tEnum;
        /// <summary>
        /// Handler returned by the current subscription, kept so the same handler can be handed
        /// back when unsubscribing.
        /// </summary>
        private MsgHandler _msgHandler;
        /// <summary>
        /// Running open/high/low/close of the current period; it is replaced by the snapshot and
        /// widened by ticks, and a zero high or low counts as not yet set.
        /// </summary>
        private Ohlc _ohlc;
        public TickOhlcControl()
        {
            // Only the term is preset; _subscribeCode stays null, so the first ChangeSymbol skips
            // the unsubscribe step.
            _subscribeTerm = XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7424);
            _ohlc = new Ohlc();
            InitializeComponent();//确认组件属性
        }

        /// <summary>
        /// 更改品种及项目
        /// </summary>
        /// <param name="symbol">AUTH</param>
        /// <param name="term">SPOT</param>
        public void ChangeSymbol(string symbol, string term = "SPOT")
        {
            // Reset first so that ticks for the new symbol never compare against the previous
            // symbol's close or extremes.
            _close = 0;
            _ohlc = new Ohlc();

            _scrCode = symbol;
            _scrTerm = term;

            // Must run before _subscribeCode and _subscribeTerm are overwritten below, because it
            // uses them to find the old topic to drop.
            SubscribeTick(symbol, term, _subscribeCode, _subscribeTerm);
            SynPeriod(symbol, term);

            _subscribeCode = symbol;
            _subscribeTerm = term;
        }

        /// <summary>
        /// 订阅最新Tick数据
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="term"></param>
        private void SubscribeTick(string symbol, string term, string oldSymbol, string oldTerm)
        {
            // Testing the field is the same as testing oldSymbol here, since ChangeSymbol passes
            // the field's current value.
            if (!string.IsNullOrEmpty(_subscribeCode))
            {
                //取消旧的订阅
                MQManager.Instance.UnSubscribe(new[] { TopicHelper.GetSubscribeTopic(_tEnum, oldSymbol, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1724), oldTerm) }, _msgHandler);
            }
            _msgHandler = MQManager.Instance.Subscribe(new[] { TopicHelper.GetSubscribeTopic(_tEnum, symbol, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(1724), term) });
            // If Subscribe yields no handler, no ticks arrive and the display only ever shows the
            // snapshot.
            if (_msgHandler != null)
            {
                _msgHandler.OnMsg += new MsgHandler.OnMsgDel(_msgHandler_OnMsg);
            }
        }

        /// <summary>
        /// 监听来自分时的Tick
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="msgTopic"></param>
        /// <param name="msgContent"></param>
        void _msgHandler_OnMsg(string msgId, string msgTopic, string msgContent)
        {
            if (string.IsNullOrWhiteSpace(msgContent)) return;
            try
            {
                //得到实时数据
                TickVo info = JsonConvert.DeserializeObject<TickVo>(msgContent);

                //设置最高价 最低价
                if (_ohlc.Low > info.MDLRATE || _ohlc.Low == 0)
                {
                    _ohlc.Low = info.MDLRATE;
                }
                if (_ohlc.High < info.MDLRATE || _ohlc.High == 0)
                {
                    _ohlc.High = info.MDLRATE;
                }

                //ui
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //最高
                    High.Text = _ohlc.High + "";
                    //最低
                    Low.Text = _ohlc.Low + "";
                    //涨跌值
                    if (info.MDLRATE != 0)
                    {
                        // Change is the tick price minus the snapshot close, e.g. 5.30 - 5.00
                        // gives 0.30; a zero tick price leaves the previous text in place.
                        RiseAndFall.Text = info.MDLRATE - _close + "";
                    }
                }
               );
            }
            catch (Exception ex)
            {
                // Any failure, such as JSON that cannot be parsed, is reported on the UI thread
                // and the tick is dropped.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(19014), new ExceptonMessageWindow());
                });
            }
        }


        /// <summary>
        /// 获取当前期数据
        /// </summary>
        /// <param name="symbol">标的</param>
        /// <param name="term">期数</param>
        private void SynPeriod(string symbol, string term)
        {
            try
            {
                //分时
                string response = MQManager.Instance.MQSynRequest(new[] { TopicHelper.GetRequestTopic(_tEnum) }, TopicHelper.GetRequestBody(_tEnum, symbol, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7540), null, null, term));

                // Builds the same body as the request above and sends it to the second request
                // topic, whose reply is parsed into the current period's OHLC.
                string body = TopicHelper.GetRequestBody(_tEnum, symbol, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(7540), null, null, term);
                string response2 = MQManager.Instance.MQSynRequest(new[] { TopicHelper.GetRequestTopicTemp(_tEnum) }, body);

                // Rows of the first reply; each row is used as a decimal array.
                ArrayList vals = TopicHelper.ExchangeResponse(response, _tEnum);

                //当期OHLC
                _ohlc = TopicHelper.ExchangeResponseTemp(response2, _tEnum);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    //渲染期数值
                    if (vals != null)
                    {
                        //渲染当期价格
                        if (vals.Count > 0)
                        {
                            // The fifth element of the last row becomes the reference close; with
                            // no rows, _close keeps the zero set by ChangeSymbol.
                            _close = ((decimal[])vals[vals.Count - 1])[4];
                        }
                        //收盘
                        Close.Text = _close + "";
                        //开盘价
                        Open.Text = _ohlc.Open + "";
                        //最高
                        High.Text = _ohlc.High + "";
                        //最低
                        Low.Text = _ohlc.Low + "";
                        //涨跌值
                        if (_close != 0)
                        {
                            // E.g. a current close of 5.40 against a reference of 5.00 shows 0.40;
                            // this is skipped while the reference is still zero.
                            RiseAndFall.Text = _ohlc.Close - _close + "";
                        }
                    }
                    else
                    {
                        // A null row list from the first reply blanks every field.
                        Close.Text = null;
                        Open.Text = null;
                        High.Text = null;
                        Low.Text = null;
                        RiseAndFall.Text = null;
                    }
                });
            }
            catch (Exception ex)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, XG02RDpo1gxqvgcJxWo.GwsQwdpi8aMAhql4LgC.X7kSpyQ4hN(19014), new ExceptonMessageWindow());
                });
            }

        }

    }
}
