namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised when validating regular expressions.
    /// </summary>
    public class ValidateMatchesRegexException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateMatchesRegexException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateMatchesRegexException()
        {
            // Sets the default formatter before any instance can read Message.
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateMatchesRegexException"/>.
        /// </summary>
        /// <param name="regularExpressionPattern">The regular expression pattern that failed to match.</param>
        /// <param name="valueToMatch">The value that failed to match.</param>
        public ValidateMatchesRegexException(string regularExpressionPattern, string valueToMatch)
        {
            // Both null and empty patterns are rejected, but valueToMatch may be null.
            Enforce.IsNotNullOrEmpty(regularExpressionPattern, "regularExpressionPattern");

            this.Pattern = regularExpressionPattern;
            this.Value = valueToMatch;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateMatchesRegexException e) =>
            {
                // When Name is set, the message shows the friendly name instead of the raw
                // pattern. Name is publicly settable after construction, so it can be assigned
                // after the throw and still changes the text.
                return string.IsNullOrEmpty(e.Name) ? 
                    string.Format("Regular Expression Pattern {0} has no matches with Value {1}.", e.Pattern, e.Value) :
                    string.Format("Value {0} is not a valid {1}.", e.Value, e.Name);
            };
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                // The message is computed on each read through the shared static formatter.
                return MessageFormat(this);
            }
        }

        /// <summary>
        /// Gets pattern that failed to match.
        /// </summary>
        public string Pattern
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the value that failed to match.
        /// </summary>
        public string Value
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets/sets a name to use instead of a pattern.
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }
}
