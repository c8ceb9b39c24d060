namespace ValidationAspects.Core
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to validate with a validation action.
    /// </summary>
    /// <typeparam name="T">The type of value to validate.</typeparam>
    internal class Validator<T> : IValidator<T>
    {
        private readonly Action<T, object> _validateAction;

        /// <summary>
        /// Initializes an instance of a <see cref="Validator{T}"/>.
        /// </summary>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public Validator(Action<T, object> validateAction)
        {
            Enforce.IsNotNull(validateAction, "validateAction");

            _validateAction = validateAction;
        }

        /// <summary>
        /// Invokes the validation action.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        public void Invoke(T value, object instance)
        {
            _validateAction(value, instance);
        }

        /// <summary>
        /// Invokes the validation action.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        public void Invoke(object value, object instance)
        {
            _validateAction(Cast<T>.From(value), instance);
        }
    }
}
