/*
 * Exception type for UI errors, carrying only a message.
 */
using System;

namespace Kingdee.K3.Setup.UI
{
    public class UIException : System.ApplicationException
    {
        public UIException(string message)
            : base(message)
        {
        }
    }
}
