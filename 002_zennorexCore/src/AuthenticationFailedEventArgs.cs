using System;

namespace zennorex.Core
{
    /// <summary>
    /// Raised when signing in or refreshing the session fails; Cause is the error.
    /// </summary>
    public class AuthenticationFailedEventArgs : EventArgs
    {
        public AuthenticationFailedEventArgs(Exception cause)
        {
            Cause = cause;
        }

        public Exception Cause { get; private set; }
    }
}
