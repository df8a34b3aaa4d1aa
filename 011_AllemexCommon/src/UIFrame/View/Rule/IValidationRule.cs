/*
 * Read-only view of one rule: a property name, a message or message function, and a
 * when-condition.
 */
using System;

namespace Allemex.Common.UIFrame.View.Rule
{
    public interface IValidationRule 
    {
        String PropertyName { get; }

        String ReturnMessage { get; }

        Func<String> ReturnMessageAction { get; }

        Func<bool> WhenCondtion { get; }
    }
}
