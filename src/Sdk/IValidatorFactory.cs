namespace ValidationAspects.Sdk
{
    /// <summary>
    /// Represents a factory of validators.
    /// </summary>
    public interface IValidatorFactory
    {
        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        IValidator<T> Create<T>();
    }
}
