/*
 * Plain mutable holder for the details of one exception: a trace id, the code, its description and
 * a detail message, each null until set.
 */
using System;

namespace Allemex.Core.Ex
{
    public class ExceptionArgs
    {
        /// <summary>
        /// Exposes the traceId field under the name SysEvtTraceId.
        /// </summary>
        public string SysEvtTraceId
        {
            get { return traceId; }
            set { traceId = value; }
        }
        public String Code
        {
            get { return code; }
            set { code = value; }
        }
        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }
        public string DtlMsg
        {
            get { return dtlMsg; }
            set { dtlMsg = value; }
        }

        private String traceId;
        private string code;
        private string desc;
        private string dtlMsg;

        public ExceptionArgs() 
        {
           
        }
    }
}
