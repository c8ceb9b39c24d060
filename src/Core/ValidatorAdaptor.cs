namespace ValidationAspects.Core
{
    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to adapt a validator.
    /// </summary>
    /// <typeparam name="T">The type of value to validate.</typeparam>
    /// <typeparam name="TValue">The type that the validator really expects.</typeparam>
    internal class ValidatorAdaptor<T, TValue> : IValidator<T>
    {
        private readonly IValidator<TValue> _validator;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidatorAdaptor{T,TValue}"/>.
        /// </summary>
        /// <param name="validator">A <see cref="IValidator{T}"/>.</param>
        public ValidatorAdaptor(IValidator<TValue> validator)
        {
            Enforce.IsNotNull(validator, "validator");

            // The adaptor only widens: TValue must be assignable from T, so a validator for a base
            // type or interface can serve a derived type. A narrowing pair fails here at
            // construction rather than on the first value.
            if (!typeof(TValue).IsAssignableFrom(typeof(T)))
            {
                string message = "Failed to cast [type:{0}] to [type:{1}] for validation.";
                throw new UnsupportedValidationException(string.Format(message, typeof(T), typeof(TValue)));
            }

            _validator = validator;
        }

        /// <summary>
        /// Invokes the <see cref="IValidator{T}"/>.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        public void Invoke(T value, object instance)
        {
            // Converts the value to the type the wrapped validator expects. The constructor's check
            // guarantees the conversion is an upcast for any T.
            _validator.Invoke(Cast<TValue>.From(value), instance);
        }

        /// <summary>
        /// Invokes the <see cref="IValidator{T}"/>.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        public void Invoke(object value, object instance)
        {
            // The untyped overload also goes through Cast, so a value that is not a TValue fails
            // inside Cast rather than being passed on.
            _validator.Invoke(Cast<TValue>.From(value), instance);
        }
    }
}
