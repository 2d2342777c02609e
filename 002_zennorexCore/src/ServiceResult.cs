using System.Collections.Generic;

namespace zennorex.Core
{
    /// <summary>
    /// The outcome of a service call: its value and the message to show. A result succeeds when
    /// it holds a value other than the default (false for bool); an error result holds only a
    /// message.
    /// </summary>
    public class ServiceResult<T>
    {
        public ServiceResult(T result) : this(result, null)
        {
        }

        public ServiceResult(ModalMessage modalMessage)
        {
            ModalMessage = modalMessage;
        }

        public ServiceResult(T result, ModalMessage modalMessage)
        {
            Result = result;
            ModalMessage = modalMessage;
            Success = !EqualityComparer<T>.Default.Equals(result, default(T));
        }

        public T Result { get; private set; }
        public bool Success { get; private set; }
        public ModalMessage ModalMessage { get; private set; }
    }
}
