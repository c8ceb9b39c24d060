namespace ValidationAspects.Factories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using ValidationAspects.Core;
    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates all non-static publicly visible property values of an object.
    /// </summary>
    public class ValidateObject : IValidatorFactory
    {
        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public IValidator<T> Create<T>()
        {
            return new Validator<T>((T v, object i) => Validate(v));
        }

        private static void Validate(object value)
        {
            // A null value passes, and so does every object while state validation is off.
            if (value == null || (ValidationSettings.PropertyValidation & PropertyValidationMode.StateValidation) == 0)
                return;

            Type type = value.GetType();
            List<ValidationException> exceptions = new List<ValidationException>();

            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanValidate())
                    continue;

                // A validator that cannot be built is not a failure of the value and propagates.
                IValidator validator = property.ResolveValidator();
                try
                {
                    validator.Invoke(property.GetValue(value, null), value);
                }
                catch (ValidationException ex)
                {
                    ValidationContextException vex = new ValidationContextException(new ValidationException[] { ex });
                    vex.SetContext(new ValidationContext(value, type, property, null, null));
                    exceptions.Add(vex);
                }
            }

            if (exceptions.Count > 0)
            {
                // The object's own exception comes first, then one for each failed property.
                ValidationContextException vex = new ValidationContextException(new ValidationException[] { new ValidateObjectException(value) }.Concat(exceptions));
                vex.SetContext(new ValidationContext(value, type, null, null, null));
                throw vex;
            }
        }
    }
}
