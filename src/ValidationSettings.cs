namespace ValidationAspects
{
    using ValidationAspects.Core;

    /// <summary>
    /// Provides services for configuring validation.
    /// </summary>
    public static class ValidationSettings
    {
        private static readonly ExceptionMessageFormatter exceptionMessageFormatter = new ExceptionMessageFormatter();

        static ValidationSettings()
        {
            // Both flags are on by default. This runs before the first access to
            // PropertyValidation.
            PropertyValidation = PropertyValidationMode.InterceptionValidation | PropertyValidationMode.StateValidation;
        }

        /// <summary>
        /// Gets the <see cref="IFormatExceptionMessage"/> to configure.
        /// </summary>
        public static IFormatExceptionMessage FormatExceptionMessage 
        {
            get
            {
                // A single shared formatter instance is exposed for configuration, and it is never
                // replaced.
                return exceptionMessageFormatter;
            }
        }

        /// <summary>
        /// Gets/sets the <see cref="PropertyValidationMode"/>.
        /// </summary>
        public static PropertyValidationMode PropertyValidation
        {
            get;
            set;
        }
    }
}
