namespace Rendario.Applications.SAL.Infrastructure
{
    using System;

    /// <summary>
    /// Raised when the gas injection function group cannot do what it is asked.
    /// </summary>
    public class SALGasInjectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SALGasInjectionException"/> class.
        /// </summary>
        public SALGasInjectionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SALGasInjectionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SALGasInjectionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SALGasInjectionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SALGasInjectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
