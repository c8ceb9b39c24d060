namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating that a value is within a range.
    /// </summary>
    public class ValidateInRangeException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateInRangeException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateInRangeException()
        {
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateInRangeException"/>.
        /// </summary>
        /// <param name="minimum">The range minimum. Inclusive.</param>
        /// <param name="maximum">The range maximum. Inclusive.</param>
        /// <param name="value">The value that failed validation.</param>
        public ValidateInRangeException(double minimum, double maximum, object value)
        {
            Enforce.IsNotNull(value, "value");

            this.Minimum = minimum;
            this.Maximum = maximum;
            this.Value = value;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateInRangeException e) =>
            {
                return string.Format("Value must be within the range {0} to {1}. Value is {2}.", e.Minimum, e.Maximum, e.Value);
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
        /// Gets the range minimum. Inclusive.
        /// </summary>
        public double Minimum
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the range maximum. Inclusive.
        /// </summary>
        public double Maximum
        {
            get;
            private set;
        }
    }
}
