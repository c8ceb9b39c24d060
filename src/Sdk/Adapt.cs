namespace ValidationAspects.Sdk
{
    using ValidationAspects.Core;

    /// <summary>
    /// Provides services to adapt a validator.
    /// </summary>
    /// <typeparam name="T">The type of value to validate.</typeparam>
    /// <typeparam name="TValue">The type that the validator really expects.</typeparam>
    public static class Adapt<T, TValue>
    {
        /// <summary>
        /// Returns an adapted <see cref="IValidator{T}"/>.
        /// </summary>
        /// <param name="validator">A <see cref="IValidator{T}"/> to own and adapt.</param>
        /// <returns>The adapted <see cref="IValidator{T}"/>.</returns>
        public static IValidator<T> From(IValidator<TValue> validator)
        {
            // Fails early with an argument error naming "validator", before the adaptor's own type
            // check runs.
            Enforce.IsNotNull(validator, "validator");
            // The returned adaptor holds the given validator and throws
            // UnsupportedValidationException when TValue is not assignable from T.
            return new ValidatorAdaptor<T, TValue>(validator);
        }
    }
}
