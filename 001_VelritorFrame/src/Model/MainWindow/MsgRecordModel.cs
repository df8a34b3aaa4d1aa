/*
 * Tracks the highest received message ID against the sent one. IDs compare as strings, so "10"
 * sorts below "9".
 */
using System;

namespace Velritor.Frame.Model.MainWindow
{
    /// <summary>
    /// 数据同步、消息类Model
    /// </summary>
    public class MsgRecordModel
    {
        /// <summary>
        /// 收到的最新消息ID
        /// </summary>
        public string LastedRcvMsgId { get; private set; }

        /// <summary>
        /// 已发送的消息ID
        /// </summary>
        public string SendedMsgId { get; set; }

        /// <summary>
        /// 记录收到的最新消息ID
        /// </summary>
        /// <param name="msgId"></param>
        public void SetLastedRcvMsgId(string msgId)
        {
            //按照最新消息规则，只允许msgID越大，
            //也就是最后发送的，才不断更新LastedMsgId的值为当前大值。
            if (!string.IsNullOrWhiteSpace(msgId)) 
            {
                // A null LastedRcvMsgId sorts below any string, so the first non-blank ID is
                // stored; later ones replace it only if greater.
                if (string.Compare(msgId, LastedRcvMsgId) > 0)
                    LastedRcvMsgId = msgId;
            }
        }

        /// <summary>
        /// 检查收到的最新消息ID是否大于已发送的消息ID
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            //保证校验有效性，必须先收到过消息才开始比较才有意义。
            bool rlt = false;
            if (!string.IsNullOrWhiteSpace(LastedRcvMsgId))
            {
                // A null SendedMsgId sorts lowest, so this is true until an ID is sent; case is
                // ignored.
                rlt = string.Compare(LastedRcvMsgId, SendedMsgId, StringComparison.InvariantCultureIgnoreCase) > 0;
            }
            return rlt;
        }
    }
}
