using System;

namespace Common
{
    /// <summary>
    /// If throw this exception in data process, the error is counted and logged,
    /// and processing is cancelled if CancelOnError is set.
    /// </summary>
    public class ParallelProcessorException : Exception
    {
        /// <summary>
        /// Throw this from a Process handler to have the failure counted and logged.
        /// </summary>
        public ParallelProcessorException(string message)
            : base(message)
        { }
    }
}
