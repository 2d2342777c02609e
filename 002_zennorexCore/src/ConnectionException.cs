/*
 * Plain exception type whose constructors forward an optional message and inner exception to the
 * base Exception.
 */
using System;

namespace zennorex.Core
{
    public class ConnectionException : Exception
    {
        public ConnectionException()
        {

        }

        public ConnectionException(string message)
            : base(message)
        {

        }

        public ConnectionException(string message, Exception inner)
            : base(message, inner)
        {

        }
    }
}
