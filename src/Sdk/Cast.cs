namespace ValidationAspects.Sdk
{
    using ValidationAspects.Exceptions;

    /// <summary>
    /// Provides services to cast a value for validation.
    /// </summary>
    /// <typeparam name="T">The type to cast to.</typeparam>
    public static class Cast<T>
    {
        /// <summary>
        /// Returns a value as a <typeparamref name="T"/>.
        /// </summary>
        /// <param name="value">The value to cast.</param>
        /// <returns>The value as a <typeparamref name="T"/>.</returns>
        public static T From(object value)
        {
            // Null passes only where T accepts it: a reference type or a nullable value type.
            if (value is T || (value == null && default(T) == null))
                return (T)value;

            string message = "Failed to cast [type:{0}] to [type:{1}] for validation.";
            throw new UnsupportedValidationException(string.Format(message, value == null ? "null" : value.GetType().ToString(), typeof(T)));
        }
    }
}
