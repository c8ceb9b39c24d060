namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating equality.
    /// </summary>
    public class ValidateNotEqualException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateNotEqualException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateNotEqualException()
        {
            // Runs once per AppDomain, so MessageFormat is set before any instance can read
            // Message.
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateNotEqualException"/> for a numeric value.
        /// </summary>
        /// <param name="value">The value that is not equal.</param>
        public ValidateNotEqualException(double value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateNotEqualException"/> for optionally case sensitive strings.
        /// </summary>
        /// <param name="value">The value that is not equal.</param>
        /// <param name="ignoreCase">True if string comparison should ignore case.</param>
        public ValidateNotEqualException(string value, bool ignoreCase)
        {
            // Only the string overload rejects null. The numeric overload boxes the double into
            // Value.
            Enforce.IsNotNull(value, "value");

            this.Value = value;
            this.IgnoreCase = ignoreCase;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            // MessageFormat is static and public, so a replacement changes the message of every
            // instance, including ones already created. The default ignores IgnoreCase.
            MessageFormat = (ValidateNotEqualException e) =>
            {
                return string.Format("Value must not be equal to {0}.", e.Value);
            };
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                // A MessageFormat set to null makes this getter throw.
                return MessageFormat(this);
            }
        }

        /// <summary>
        /// Gets the duplicate value.
        /// </summary>
        public object Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets if string comparison ignored case.
        /// </summary>
        public bool IgnoreCase
        {
            get;
            private set;
        }
    }
}
