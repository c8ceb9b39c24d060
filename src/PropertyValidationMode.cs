namespace ValidationAspects
{
    using System;

    /// <summary>
    /// Determines how properties are validated.
    /// </summary>
    [Flags]
    public enum PropertyValidationMode
    {
        /// <summary>
        /// Validates a value when it is set.
        /// </summary>
        InterceptionValidation = 1,

        /// <summary>
        /// Validates the values of an object's properties when the object is validated.
        /// </summary>
        StateValidation = 2
    }
}
