/*
 * Two exception types: ServiceException wraps service errors with optional message and inner
 * exception; AuthenticationException, which derives from Exception directly, carries neither.
 */
using System;

namespace zennorex.Core
{
    public class ServiceException : Exception
    {
        public ServiceException() { }
        public ServiceException(String message) : base(message) { }
        public ServiceException(String message, Exception innerException) : base(message, innerException) { }
    }

    public class AuthenticationException : Exception
    {
        public AuthenticationException() { }
    }
}
