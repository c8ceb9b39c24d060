namespace ValidationAspects
{
    using System.Linq;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides extension methods for object validation.
    /// </summary>
    public static class ObjectValidation
    {
        /// <summary>
        /// Performs object validation on an instance of a type.
        /// </summary>
        /// <param name="instance">The instance to validate.</param>
        /// <returns>A <see cref="ValidationResult"/> reporting the result of the operation.</returns>
        public static ValidationResult Validate(this object instance)
        {
            // Null is rejected up front because GetType is called on the instance below.
            Enforce.IsNotNull(instance, "instance");

            try
            {
                // The instance is passed both as the value and as the context instance, so
                // instance-aware rules see the object itself.
                new ValidateObject().Create(instance.GetType()).Invoke(instance, instance);
            }
            catch (ValidationContextException ex)
            {
                // Leave out the first exception (the object whose content has failed validation).
                ValidationContextException vex = new ValidationContextException(ex.Exceptions.Skip(1));
                // Copying the context keeps type and instance information after the outer
                // exception has been dropped.
                vex.SetContext(ex.Context);
                return new ValidationResult(vex);
            }

            // Other exception types, including a plain ValidationException, are not caught and
            // propagate to the caller.
            return new ValidationResult();
        }
    }
}
