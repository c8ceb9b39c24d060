namespace ValidationAspects.Sdk
{
    /// <summary>
    /// Represents a validator of values of any type.
    /// </summary>
    public interface IValidator
    {
        /// <summary>
        /// Validates a value.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="instance">The optional instance for instance validation.</param>
        void Invoke(object value, object instance);
    }
}
