namespace ValidationAspects
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Provides services for exceptions raised by validation.
    /// </summary>
    public class ValidationException : Exception
    {
        /// <summary>
        /// Initializes an instance of a <see cref="ValidationException"/>.
        /// </summary>
        public ValidationException()
        {
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationException"/> with a message.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public ValidationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationException"/> with a message and the exception that caused it.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="innerException">The exception that caused this exception.</param>
        public ValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Gets the messages of the exception.
        /// </summary>
        public virtual IEnumerable<string> Messages
        {
            get
            {
                return new string[] { Message };
            }
        }
    }
}
