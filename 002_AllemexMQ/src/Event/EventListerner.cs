/*
 * Runs one background thread per server that drains a synchronized queue of failure events posted
 * by AddEvent. It turns each event into an OnReconnect callback, or, once too many have arrived,
 * into a single OnConnBreak. AddEvent enqueues and then signals an AutoResetEvent, which wakes the
 * loop from its wait of up to one minute on an empty queue. Start must be called before anything
 * is dispatched; events added earlier wait in the queue. Callbacks run on the listener thread
 * itself.
 */
using Allemex.Core.Logger;
using Allemex.Core.Server;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using static Allemex.MQ.Event.EventListerner;

namespace Allemex.MQ.Event
{
    public class EventListerner
    {

        public delegate void OnReconnectDel(string serverName);

        public delegate void OnConnBreakDel(string serverName);


        /// <summary>
        /// Raised synchronously from the listener thread for each dispatched event, so a slow
        /// handler holds back the next event.
        /// </summary>
        public event OnReconnectDel OnReconnect;

        /// <summary>
        /// Raised once, in place of a reconnect, when the 150th event of a run arrives.
        /// </summary>
        public event OnConnBreakDel OnConnBreak;

        //多线程安全的
        private Queue eventQueue;

        private Thread listernThread;

        /// <summary>
        /// Set by AddEvent so the loop waiting in WaitOne wakes as soon as an event is queued.
        /// Because it resets itself, each Set releases a single wait.
        /// </summary>
        AutoResetEvent areLoopReadMSG;

        ServerInfo serverInfo = null;


        private Object connLock = new Object();


        public EventListerner(ServerInfo serverInfo)
        {
           
            areLoopReadMSG = new AutoResetEvent(false);
            
            eventQueue = Queue.Synchronized(new Queue());
            this.serverInfo = serverInfo;
        }

        public void Start()
        {
            listernThread = new Thread(new ThreadStart(listern));
            listernThread.IsBackground = true;
            listernThread.Start();
        }


        /// <summary>
        /// Loops forever on the background thread. The only exit is dequeuing a null entry, which
        /// AddEvent never enqueues.
        /// </summary>
        public void listern()
        {
          
            // Counts every event taken since the last quiet minute, of any type. Example: events 1
            // to 149 each trigger OnReconnect, the 150th triggers OnConnBreak, and event 151
            // onward is dropped without any callback until the count resets.
            int failTimes = 0;

            while (true)
            {

                if (eventQueue.Count > 0)
                {

                    MQEvent theEvent = (MQEvent)eventQueue.Dequeue();
                    if (theEvent == null)
                    {
                        return;
                    }
                    failTimes++;
                    MQLogHelper.Debug($"消息失败次数->{serverInfo.ServerName}->{failTimes}");
                    if (failTimes == 150)
                    {
                        MQLogHelper.Debug($"消息时间达到150次失败，清空事件队列-> {serverInfo.ServerName}");

                        OnConnBreakDel onConnBreakCallBack = OnConnBreak;
                        if (onConnBreakCallBack != null)
                        {
                            onConnBreakCallBack(serverInfo.ServerName);
                        }

                        continue;
                    }

                    // Past the threshold, events are still dequeued so the queue drains, but none
                    // is dispatched.
                    if (failTimes > 150)
                    {
                        continue;
                    }

                    // Every listed type leads to the same OnReconnect call. An unlisted type is
                    // still counted but triggers nothing.
                    switch (theEvent.EventType)
                    {

                        //链接失败
                        case MQEventType.CONNECT_FAIL:
                            {
                            
                               
                                // Copying the delegate to a local before the null test stops a
                                // handler that another thread removes in between from causing a
                                // call on null.
                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }
                        //发送包解码失败
                        case MQEventType.MSG_DECODE_FAIL:
                            {
                                
                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //读数据失败
                        case MQEventType.READ_FAIL:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //写数据失败
                        case MQEventType.WRITE_FAIL:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //心跳异常，知道原因：客户端已关闭，但是写入时候无异常
                        //这个地方和:WRITE_FAIL 是一样的
                        case MQEventType.HEART_BEAT_ERROR:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //启动读线程失败
                        case MQEventType.START_READER_FAIL:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //启动写线程失败
                        case MQEventType.START_WRITER_FAIL:
                            {


                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                            //mq发送的数据错误，这个错误表示必须要发送数据，否则MQ主动断开
                        case MQEventType.READ_WRONG_DATA:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                        //M登录失败，这个错误表示MQ主动断开，此时冗余服务器切换
                        case MQEventType.LOGIN_FAIL:
                            {

                                OnReconnectDel callBack = OnReconnect;
                                if (callBack != null)
                                {
                                    callBack(serverInfo.ServerName);
                                }

                                break;
                            }

                    }

                    continue;
                }

                //进入阻塞状态
                if(!areLoopReadMSG.WaitOne(60000))
                {

                    
                    // The count resets only after 60000 ms, one full minute, pass with no AddEvent
                    // signal. A steady trickle of events keeps it rising.
                    failTimes = 0;
                
                
                }
            }

        }


        /// <summary>
        /// Drops pending events without waking the loop; an event already dequeued is still
        /// dispatched.
        /// </summary>
        public void ClearEvent()
        {
            if (eventQueue != null)
            {
                eventQueue.Clear();
            }
        }

        /// <summary>
        /// Can be called from any thread, before or after Start. Only EventType is filled in, so
        /// ServerName on these events stays null.
        /// </summary>
        public void AddEvent(MQEventType eventType)
        {
            MQEvent theEvent = new MQEvent();
            theEvent.EventType = eventType;

            MQLogHelper.Debug($"事件触发[{serverInfo.ServerName}],eventType:[{eventType.ToString()}]");

            // The event is enqueued before Set, so the woken loop finds it waiting in the queue.
            eventQueue.Enqueue(theEvent);

            areLoopReadMSG.Set();


        }



    }
}
