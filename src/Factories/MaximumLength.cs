namespace ValidationAspects.Factories
{
    using System;

    using ValidationAspects.Core;
    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that the length of a string or an array is not greater than a nominated length.
    /// </summary>
    public class MaximumLength : IValidatorFactory
    {
        /// <summary>
        /// Gets/sets the maximum length.
        /// </summary>
        public int Length
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public IValidator<T> Create<T>()
        {
            if (typeof(T) != typeof(string) && !typeof(T).IsArray)
            {
                string message = "Length validation cannot be applied to [type:{0}].";
                throw new UnsupportedValidationException(string.Format(message, typeof(T)));
            }

            return new Validator<T>((T v, object i) =>
            {
                // Null has no length to measure and passes.
                object value = v;
                if (value == null)
                    return;

                int length = value is string ? ((string)value).Length : ((Array)value).Length;
                if (length > Length)
                {
                    throw new ValidateMaximumLengthException(Length, value);
                }
            });
        }
    }
}
