namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating that a length is within a range.
    /// </summary>
    public class ValidateLengthInRangeException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateLengthInRangeException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateLengthInRangeException()
        {
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateLengthInRangeException"/>.
        /// </summary>
        /// <param name="minimum">The minimum length. Inclusive.</param>
        /// <param name="maximum">The maximum length. Inclusive.</param>
        /// <param name="value">The value that failed validation.</param>
        public ValidateLengthInRangeException(int minimum, int maximum, object value)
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
            MessageFormat = (ValidateLengthInRangeException e) =>
            {
                return string.Format("Length must be within the range {0} to {1}. Value is {2}.", e.Minimum, e.Maximum, e.Value);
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
        public int Minimum
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the range maximum. Inclusive.
        /// </summary>
        public int Maximum
        {
            get;
            private set;
        }
    }
}
