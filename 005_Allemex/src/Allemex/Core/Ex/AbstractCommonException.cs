/*
 * Abstract base for application exceptions that carry a dialog title and a detail message;
 * subclasses fill the protected _title and _dtlMsg fields, and the read-only Title and DtlMsg
 * properties return them.
 */
using System;

namespace Allemex.Core.Ex
{
    public abstract class AbstractCommonException : Exception
    {
        protected String _title;
        protected String _dtlMsg;

        protected abstract void FormatExDtlMsg();

        /// <summary>
        ///弹出对话框的标题 
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        public string DtlMsg
        {
            get { return _dtlMsg; }
        }

        public AbstractCommonException(Exception ex)
        {
        }

        public AbstractCommonException(string message, Exception ex)
            : base(message, ex)
        {
        }
    }
}
