namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating a maximum.
    /// </summary>
    public class ValidateMaximumException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateMaximumException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateMaximumException()
        {
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateMaximumException"/>.
        /// </summary>
        /// <param name="maximum">The maximum that was surpassed.</param>
        /// <param name="value">The value that failed validation.</param>
        public ValidateMaximumException(double maximum, object value)
        {
            Enforce.IsNotNull(value, "value");

            this.Maximum = maximum;
            this.Value = value;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateMaximumException e) =>
            {
                return string.Format("Value must not be greater than {0}. Value is {1}.", e.Maximum, e.Value);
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
        /// Gets the maximum that failed validation.
        /// </summary>
        public double Maximum
        {
            get;
            private set;
        }
    }
}
