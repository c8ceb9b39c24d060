namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating a limit.
    /// </summary>
    public class ValidateLessThanException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateLessThanException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateLessThanException()
        {
            // Installs the default formatter before any instance exists.
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateLessThanException"/>.
        /// </summary>
        /// <param name="limit">The limit that was surpassed.</param>
        /// <param name="value">The value that surpasses the limit.</param>
        public ValidateLessThanException(double limit, object value)
        {
            // The value is required. The limit is a double and needs no check.
            Enforce.IsNotNull(value, "value");

            this.Limit = limit;
            this.Value = value;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateLessThanException e) =>
            {
                // With a Limit of 5 and a Value of 7, this produces "Value must be less than 5.
                // Value is 7."
                return string.Format("Value must be less than {0}. Value is {1}.", e.Limit, e.Value);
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
        /// Gets the value that failed limit validation.
        /// </summary>
        public object Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the limit that failed limit validation.
        /// </summary>
        public double Limit
        {
            get;
            private set;
        }
    }
}
