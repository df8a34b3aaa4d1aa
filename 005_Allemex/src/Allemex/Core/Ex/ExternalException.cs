/*
 * Server-returned error that holds the code, the original description and the trace id. Message is
 * desc, or ExCodeMsg's text for the code when desc is blank, and the detail text reads
 * "[code]Message".
 */
namespace Allemex.Core.Ex
{
    /// <summary>
    /// 外部（服务端）返回的业务异常，详细信息中带有错误码
    /// </summary>
    public class ExternalException : AbstractCommonException
    {
        private readonly ExceptionArgs _args;

        public ExternalException(string code, string desc, string sysEvtTraceId)
            : base(string.IsNullOrWhiteSpace(desc) ? ExCodeMsg.GetExDesc(code) : desc, null)
        {
            _args = new ExceptionArgs { Code = code, Desc = desc, SysEvtTraceId = sysEvtTraceId };
            // Must follow the _args assignment, because FormatExDtlMsg reads _args.Code.
            FormatExDtlMsg();
        }

        public string Code
        {
            get { return _args.Code; }
        }

        public string SysEvtTraceId
        {
            get { return _args.SysEvtTraceId; }
        }

        protected override void FormatExDtlMsg()
        {
            _title = "服务器异常";
            _dtlMsg = string.Format("[{0}]{1}", _args.Code, Message);
            _args.DtlMsg = _dtlMsg;
        }
    }
}
