namespace ValidationAspects.Core
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to create validators from a validation action.
    /// </summary>
    /// <typeparam name="TValue">The type of value that the validation action expects.</typeparam>
    internal class ActionValidatorFactory<TValue> : IValidatorFactory
    {
        private readonly Action<TValue, object> _validateAction;

        /// <summary>
        /// Initializes an instance of a <see cref="ActionValidatorFactory{TValue}"/>.
        /// </summary>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public ActionValidatorFactory(Action<TValue, object> validateAction)
        {
            Enforce.IsNotNull(validateAction, "validateAction");

            _validateAction = validateAction;
        }

        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public IValidator<T> Create<T>()
        {
            // An action for a base type or an interface serves a derived type; a narrowing pair
            // fails in Adapt.
            return Adapt<T, TValue>.From(new Validator<TValue>(_validateAction));
        }
    }
}
