/*
 * Platform error whose message is ExCodeMsg.GetExDesc's text for a code, either filled with args
 * or paired with an inner exception; the detail text chains the inner exception.
 */
using System;

namespace Allemex.Core.Ex
{
    /// <summary>
    /// 平台异常：message 可以是错误码（按 ExCodeMsg 取描述），args 填入描述中的 {0}、{1}…
    /// </summary>
    public class PlatformException : AbstractCommonException
    {
        public PlatformException(string code, params string[] args)
            : base(FormatMessage(code, args), null)
        {
            FormatExDtlMsg();
        }

        public PlatformException(string message, Exception ex)
            : base(ExCodeMsg.GetExDesc(message), ex)
        {
            FormatExDtlMsg();
        }

        private static string FormatMessage(string code, string[] args)
        {
            string desc = ExCodeMsg.GetExDesc(code);
            // Without args the text is returned unformatted, so braces stay literal; "Value {0}
            // invalid" with arg "7" gives "Value 7 invalid".
            return args == null || args.Length == 0 ? desc : string.Format(desc, args);
        }

        protected override void FormatExDtlMsg()
        {
            _title = "平台异常";
            var inner = InnerException as AbstractCommonException;
            _dtlMsg = InnerException == null ? Message
                : Message + Environment.NewLine + (inner != null ? inner.DtlMsg : InnerException.Message);
        }
    }
}
