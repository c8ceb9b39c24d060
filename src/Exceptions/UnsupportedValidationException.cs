namespace ValidationAspects.Exceptions
{
    /// <summary>
    /// Provides services for exceptions raised when validation cannot be applied to a type.
    /// </summary>
    public class UnsupportedValidationException : ValidationException
    {
        /// <summary>
        /// Initializes an instance of a <see cref="UnsupportedValidationException"/>.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public UnsupportedValidationException(string message)
            : base(message)
        {
        }
    }
}
