namespace ValidationAspects
{
    using System.Collections.Generic;
    using System.Linq;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Represents the result of a validation operation.
    /// </summary>
    /// <remarks>
    /// Supplements validation without raising an exception.
    /// </remarks>
    public class ValidationResult
    {
        private readonly ValidationException _exception;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationResult"/>.
        /// </summary>
        internal ValidationResult()
        {
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationResult"/>.
        /// </summary>
        /// <param name="exception">The <see cref="ValidationException"/> that was raised.</param>
        internal ValidationResult(ValidationException exception)
        {
            // A failed result must carry its exception. The parameterless constructor is the only
            // way to produce a valid result.
            Enforce.IsNotNull(exception, "exception");
            _exception = exception;
        }

        /// <summary>
        /// Returns <c>true</c> if validation succeeded.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Validity is defined purely by whether an exception was stored.
                return _exception == null;
            }
        }

        /// <summary>
        /// Gets an optional collection of messages supplementing validation.
        /// </summary>
        public IEnumerable<string> Messages
        {
            get
            {
                // Successful results return an empty sequence rather than null, so callers can
                // enumerate without checking.
                if (_exception != null)
                    return _exception.Messages;

                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Gets an optional collection of exceptions that occurred when validating.
        /// </summary>
        /// <remarks>
        /// The first exception will be the <see cref="ValidationException"/> used to initialize this result. Subsequent exceptions are related. Validation contexts are available.
        /// </remarks>
        public ValidationException ValidationException
        {
            get
            {
                // This is null when IsValid is true.
                return _exception;
            }
        }
    }
}
