/*
 * Plain exception type whose three constructors forward an optional message and inner exception to
 * the base Exception unchanged.
 */
using System;

namespace zennorex.Core
{
    public class ContractsNotEqualException : Exception
    {
        public ContractsNotEqualException()
        {
        }

        public ContractsNotEqualException(string message)
            : base(message)
        {

        }

        public ContractsNotEqualException(string message, Exception inner)
            : base(message, inner)
        {

        }
    }
}
