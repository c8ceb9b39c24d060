namespace ValidationAspects.Sdk
{
    /// <summary>
    /// Represents a validator of values of a type.
    /// </summary>
    /// <typeparam name="T">The type of value to validate.</typeparam>
    public interface IValidator<T> : IValidator
    {
        /// <summary>
        /// Validates a value.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        void Invoke(T value, object instance);
    }
}
