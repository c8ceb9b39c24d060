namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating a minimum.
    /// </summary>
    public class ValidateMinimumException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateMinimumException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateMinimumException()
        {
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateMinimumException"/>.
        /// </summary>
        /// <param name="minimum">The minimum that was not reached.</param>
        /// <param name="value">The value that failed validation.</param>
        public ValidateMinimumException(double minimum, object value)
        {
            Enforce.IsNotNull(value, "value");

            this.Minimum = minimum;
            this.Value = value;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateMinimumException e) =>
            {
                return string.Format("Value must not be less than {0}. Value is {1}.", e.Minimum, e.Value);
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
        /// Gets the minimum that failed validation.
        /// </summary>
        public double Minimum
        {
            get;
            private set;
        }
    }
}
