namespace ValidationAspects.Sdk
{
    using System;

    /// <summary>
    /// Provides services to enforce argument rules.
    /// </summary>
    public static class Enforce
    {
        /// <summary>
        /// Enforces that a value is not null.
        /// </summary>
        /// <param name="value">The value to assess.</param>
        /// <param name="name">The name of the argument that holds the value.</param>
        public static void IsNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        /// <summary>
        /// Enforces that a string is neither null nor empty.
        /// </summary>
        /// <param name="value">The string to assess.</param>
        /// <param name="name">The name of the argument that holds the string.</param>
        public static void IsNotNullOrEmpty(string value, string name)
        {
            IsNotNull(value, name);

            if (value.Length == 0)
                throw new ArgumentException("Value must not be empty.", name);
        }
    }
}
