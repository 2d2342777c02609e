using System;

namespace zennorex.Core.Extensions
{
    public static class AggregateExceptionExtensions
    {
        /// <summary>
        /// The first exception inside the (possibly nested) aggregate, or the aggregate itself
        /// when it holds none.
        /// </summary>
        public static Exception UnpackAggregateException(this AggregateException exception)
        {
            var flattened = exception.Flatten();
            return flattened.InnerExceptions.Count > 0 ? flattened.InnerExceptions[0] : exception;
        }
    }
}
