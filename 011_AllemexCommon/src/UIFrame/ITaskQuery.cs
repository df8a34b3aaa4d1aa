/*
 * Declares QueryAction, a QueryFunc whose result of type T goes to an Action<T> callback, and
 * Cancel.
 */
using System;

namespace Allemex.Common.UIFrame
{
    public interface ITaskQuery
    {
        void QueryAction(Action action);

        void QueryFunc<T>(Func<T> funtion, Action<T> callBack, bool isPopupException = false, string excepTitle = "");

        void Cancel();
    }
}
