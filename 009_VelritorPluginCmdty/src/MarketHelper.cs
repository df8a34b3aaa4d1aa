/*
 * Builds message-queue topic strings for commodity contracts and subscribes or unsubscribes them
 * through the MQManager singleton. Each public subscribe or unsubscribe overload first calls a
 * CreateTopic overload, which overwrites the Topics property, and then passes Topics to MQManager.
 * Subscribing stores the returned handler in SubscribeMsgHandler, and unsubscribing hands that
 * same handler back. Topics and the handler are instance state that every call overwrites, so one
 * instance tracks only its latest subscription. An unsubscribe must use the same arguments as its
 * subscribe so that the rebuilt topic matches.
 */
using Allemex.Communication;
using Allemex.MQ.Manager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 行情处理类
    /// </summary>
    public class MarketHelper
    {
        /// <summary>
        /// Replaced on each CreateTopic call: it holds one topic for the single-contract overloads
        /// and one topic per contract for the list overload.
        /// </summary>
        public string[] Topics { get; set; }

        /// <summary>
        /// Set by the latest subscribe and passed back on unsubscribe; it is still null if this
        /// instance unsubscribes before ever subscribing.
        /// </summary>
        public Allemex.MQ.Manager.MsgHandler SubscribeMsgHandler;
        /// <summary>
        /// 订阅行情
        /// </summary>
        /// <param name="contract">品种(铜)</param>
        /// <param name="bIOInd">1国际 0国内</param>
        /// <param name="flrOTCIndCd">是否是保税进口1=为保税进口，0=一般进口</param>
        /// <param name="wthrStd3MARInd">是否是标准仓单1=是，0否</param>
        /// <param name="pricingDt">报价日期yyyyMMdd,如果没有，可以传递“”</param>
        public void SubscribeMarket(string contract, string bIOInd, string flrOTCIndCd, string wthrStd3MARInd, string pricingDt = "")
        {
                CreateTopic(contract, bIOInd, flrOTCIndCd, wthrStd3MARInd, pricingDt);
            SubscribeMsgHandler = MQManager.Instance.Subscribe(Topics);
        }

        /// <summary>
        /// 订阅行情 3期
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="bIOInd">1国际 0国内</param>
        public void SubscribeMarket(string contract, string bIOInd)
        {
            CreateTopic(contract, bIOInd);
            SubscribeMsgHandler = MQManager.Instance.Subscribe(Topics);
        }

        public void SubscribeMarket(List<string> contracts)
        {
        }

        /// <summary>
        /// 订阅行情
        /// </summary>
        /// <param name="contract"></param>
        public void SubscribeMarketMsg(string contract)
        {
            // With bIOInd "0" the other flags are ignored and the T153 CTP form is chosen; for
            // example, contract "CU" gives "A0541T153.01.CU=CTP".
            SubscribeMarket(contract, "0", "0", "0");
            // Each call subscribes again and attaches the local callback to the newly returned
            // handler.
            SubscribeMsgHandler.OnMsg += SubscribeMsgHandler_OnMsg;
        }


        private void SubscribeMsgHandler_OnMsg(string msgTraceId, string topic, string data)
        {

        }

        /// <summary>
        /// 退订行情
        /// </summary>
        /// <param name="contract">品种(铜)</param>
        /// <param name="bIOInd">1国际 0国内</param>
        /// <param name="flrOTCIndCd">是否是保税进口1=为保税进口，0=一般进口</param>
        /// <param name="wthrStd3MARInd">是否是标准仓单1=是，0否</param>
        /// <param name="pricingDt">报价日期yyyyMMdd,如果没有，可以传递“”</param>
        public void UnSubscribeMarket(string contract, string bIOInd, string flrOTCIndCd, string wthrStd3MARInd, string pricingDt = "")
        {
                // The topic is rebuilt from the arguments rather than remembered, so flags that
                // differ from the subscribe call produce a different topic.
                CreateTopic(contract, bIOInd, flrOTCIndCd, wthrStd3MARInd, pricingDt);
            MQManager.Instance.UnSubscribe(Topics, SubscribeMsgHandler);
        }

        /// <summary>
        ///  退订行情 3期
        /// </summary>
        /// <param name="contract"></param>
        /// <param name="bIOInd">1国际 0国内</param>
        public void UnSubscribeMarket(string contract, string bIOInd)
        {
            CreateTopic(contract, bIOInd);
            MQManager.Instance.UnSubscribe(Topics, SubscribeMsgHandler);
        }

        public void UnSubscribeMarket(List<string> contracts)
        {
            // Every contract in the list maps to the T153 CTP form; no flags are involved.
            CreateTopic(contracts);
            MQManager.Instance.UnSubscribe(Topics, SubscribeMsgHandler);
        }

        /// <summary>
        /// Chooses the topic. bIOInd "1" with flrOTCIndCd "1" picks a T170 JPM form, split by
        /// wthrStd3MARInd. bIOInd "1" with any other flrOTCIndCd picks T169 SP. Any other bIOInd,
        /// including null, falls through to T153 CTP. All comparisons are exact string equality, so
        /// "01" or " 1" does not count as "1".
        /// </summary>
        private void CreateTopic(string contract, string bIOInd, string flrOTCIndCd, string wthrStd3MARInd, string pricingDt = "")
        {
            // This starting value equals the fallback branch, so the variable is assigned on every
            // path.
            string topic = string.Format("A0541T153.01.{0}=CTP", contract);
            //如果是三期国际
            if (bIOInd == "1")
            {
                //如果是保税进口
                if (flrOTCIndCd == "1")
                {
                    //如果是标准仓单
                    if (wthrStd3MARInd == "1")
                    {
                        //保税进口标准仓单订阅topic
                        //格式：A0541T170.01.{0}=JPM
                        // 注意： 品种，大写
                        topic = string.Format("A0541T170.01.{0}=JPM", contract);
                    }
                    else
                    {
                        //保税进口非标准仓单订阅topic
                        //格式：A0541T170.02.{0}{1}=JPM
                        // 注意： 品种，大写
                        // 注意：日期
                        topic = string.Format("A0541T170.02.{0}{1}=JPM", contract, pricingDt);
                    }
                }
                else
                {
                    //一般进口订阅topic
                    //格式：A0541T169.01.{0}=SP
                    // 注意： 品种，大写
                    topic = string.Format("A0541T169.01.{0}=SP", contract);
                }
            }
            else
            {//三期国内
                topic = string.Format("A0541T153.01.{0}=CTP", contract);
            }
            // In the non-standard T170 branch, pricingDt is appended straight after the contract
            // with no separator; with the default empty string the topic ends in "{contract}=JPM".
            Topics = new string[] { topic};
        }

        /// <summary>
        /// The two-flag variant: bIOInd "1" gives the T169 SP form, and anything else gives the
        /// T153 CTP form.
        /// </summary>
        private void CreateTopic(string contract, string bIOInd)
        {
            string topic = string.Format("A0541T153.01.{0}=CTP", contract);
            //如果是三期国际
            if (bIOInd == "1")
            {
                //一般进口订阅topic
                //格式：A0541T169.01.{0}=SP
                // 注意： 品种，大写
                topic = string.Format("A0541T169.01.{0}=SP", contract);
            }
            else
            {//三期国内
                topic = string.Format("A0541T153.01.{0}=CTP", contract);
            }
            Topics = new string[] { topic };
        }


        private void  CreateTopic(List<string> contracts)
        {
            List<string> topics = new List<string>();
            // An empty list yields an empty Topics array, while a null list throws at the foreach.
            foreach (var item in contracts)
            {
                string topic = string.Format("A0541T153.01.{0}=CTP", item);
                topics.Add(topic);
            }
            Topics = topics.ToArray();
        }

    }
}
