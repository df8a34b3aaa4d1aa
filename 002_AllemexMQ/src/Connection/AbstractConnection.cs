/*
 * Holds the state that every connection type shares: a reader and writer for the byte stream, the
 * target server's info and the MQ context. Subclasses assign these in their constructor and Start.
 * GetReader and GetWriter only hand out what Start stored, so callers must expect null before
 * then.
 */
using Allemex.Core.Server;
using Allemex.MQ.Comm;
using Allemex.MQ.Connection.Interface;
using System.Net.Sockets;

namespace Allemex.MQ.Connection
{
    abstract class AbstractConnection : Allemex.MQ.Comm.ILifeCycle
    {
        //IWriter写
        protected IWriter _streamWriterInstance = null;
        //IReader读实例
        protected IReader _streamReaderInstance = null;

        protected ServerInfo _serverInfo = null;

        protected MQContext _context = null;

        #region ILifeCycle 接口

        /// <summary>
        /// 启动服务器
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// 停止服务器
        /// </summary>
        public abstract void Stop();
        #endregion

        /// <summary>
        /// 读实例
        /// </summary>
        /// <returns></returns>
        internal IReader GetReader()
        {
            // Null until a subclass assigns it, which TCPConnection does only after its connect
            // step succeeds.
            return _streamReaderInstance;
        }

        /// <summary>
        /// 写实例
        /// </summary>
        /// <returns></returns>
        internal IWriter GetWriter()
        {
            return _streamWriterInstance;
        }


    }
}
