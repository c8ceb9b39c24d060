namespace ValidationAspects.Factories
{
    using ValidationAspects.Core;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for no validation.
    /// </summary>
    public class NoValidation : IValidatorFactory
    {
        /// <summary>
        /// Returns a new validation action.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public IValidator<T> Create<T>()
        {
            // Returns a validator that accepts every value. It can be used to replace existing
            // validation with none.
            return new Validator<T>((T v, object i) => { });
        }
    }
}
