namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating a maximum length.
    /// </summary>
    public class ValidateMaximumLengthException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateMaximumLengthException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateMaximumLengthException()
        {
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateMaximumLengthException"/>.
        /// </summary>
        /// <param name="length">The maximum length that was surpassed.</param>
        /// <param name="value">The value that failed validation.</param>
        public ValidateMaximumLengthException(int length, object value)
        {
            Enforce.IsNotNull(value, "value");

            this.Length = length;
            this.Value = value;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateMaximumLengthException e) =>
            {
                return string.Format("Length must not be greater than {0}. Value is {1}.", e.Length, e.Value);
            };
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                return MessageFormat(this);
            }
        }

        /// <summary>
        /// Gets the value that failed validation.
        /// </summary>
        public object Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the maximum length that failed validation.
        /// </summary>
        public int Length
        {
            get;
            private set;
        }
    }
}
