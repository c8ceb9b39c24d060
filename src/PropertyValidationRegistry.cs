namespace ValidationAspects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using ValidationAspects.Core;
    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to manage validation on <see cref="PropertyInfo"/>s.
    /// </summary>
    public static class PropertyValidationRegistry
    {
        /// <summary>
        /// Validators are built for the property's own type. Only ValidatorAttributeBase instances
        /// declared directly on the property are read, because inherit is false, and each one
        /// supplies its factory.
        /// </summary>
        private static readonly ValidationRegistry<PropertyInfo> registry = new ValidationRegistry<PropertyInfo>((PropertyInfo pi) => pi.PropertyType, (PropertyInfo pi) => pi.GetCustomAttributes(typeof(ValidatorAttributeBase), false).Cast<ValidatorAttributeBase>().Select(a => a.Factory));

        private static void EnforceCanValidate(PropertyInfo propertyInfo)
        {
            // A property whose only set method is abstract, or which has no set method, is
            // rejected. CanValidate passes true to GetSetMethod, so private setters still count.
            if (!CanValidate(propertyInfo))
            {
                string message = "Validation cannot be applied to property [name:{0}] [type:{1}]. Property does not define a non abstract set method.";
                throw new ValidationException(string.Format(message, propertyInfo.Name, propertyInfo.DeclaringType));
            }
        }

        /// <summary>
        /// Determines if a property can be validated.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to assess.</param>
        /// <returns>True if it can be validated.</returns>
        public static bool CanValidate(this PropertyInfo propertyInfo)
        {
            Enforce.IsNotNull(propertyInfo, "propertyInfo");
            MethodInfo methodInfo = propertyInfo.GetSetMethod(true);
            // A getter-only property yields null here and returns false.
            return methodInfo != null && !methodInfo.IsAbstract;
        }

        /// <summary>
        /// Clears the validation cache.
        /// </summary>
        /// <remarks>
        /// Will only clear caches already initialised.
        /// </remarks>
        public static void ClearCache()
        {
            // Clears every property entry in one call, not just a single property.
            registry.ClearCache();
        }

        /// <summary>
        /// Reverts all previously added validation actions back to those defined by attributes.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/>.</param>
        public static void RevertValidation(this PropertyInfo propertyInfo)
        {
            EnforceCanValidate(propertyInfo);
            // Drops code-added validation so the factories come from attributes again.
            registry.RevertValidation(propertyInfo);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void ReplaceValidation(this PropertyInfo propertyInfo, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(propertyInfo);
            registry.ReplaceValidation(propertyInfo, factories);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void ReplaceValidation<TValue>(this PropertyInfo propertyInfo, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(propertyInfo);
            registry.ReplaceValidation(propertyInfo, validateAction);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void AddValidation(this PropertyInfo propertyInfo, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(propertyInfo);
            registry.AddValidation(propertyInfo, factories);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void AddValidation<TValue>(this PropertyInfo propertyInfo, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(propertyInfo);
            registry.AddValidation(propertyInfo, validateAction);
        }

        /// <summary>
        /// Gets a cached validator for a property.
        /// </summary>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to interrogate.</param>
        /// <returns>A <see cref="IValidator"/>.</returns>
        public static IValidator ResolveValidator(this PropertyInfo propertyInfo)
        {
            // Every public entry point checks settability first, so an unsettable property never
            // reaches the shared registry.
            EnforceCanValidate(propertyInfo);

            try
            {
                return registry.ResolveValidator(propertyInfo);
            }
            catch (ValidationException ex)
            {
                string message = "Failed to construct validator for [type:{0}] [property:{1}].";
                // Wraps the failure with the declaring type and property name and keeps the
                // original as the inner exception. Only ValidationException is caught; other
                // exception types pass through unchanged.
                throw new ValidationException(string.Format(message, propertyInfo.DeclaringType, propertyInfo.Name), ex);
            }
        }

        /// <summary>
        /// Helps in emitting validation actions based on <typeparamref name="TEmit"/>.
        /// </summary>
        /// <typeparam name="TEmit">The type to emit.</typeparam>
        /// <param name="propertyInfo">The <see cref="PropertyInfo"/> to interrogate.</param>
        /// <returns>An <see cref="IEnumerable{TEmit}"/>.</returns>
        public static IEnumerable<TEmit> EmitValidation<TEmit>(this PropertyInfo propertyInfo) where TEmit : class
        {
            // Because this is an iterator, the check and the factory lookup run only when
            // enumeration starts, not when the method is called.
            EnforceCanValidate(propertyInfo);

            foreach (IValidatorFactory factory in registry.GetFactories(propertyInfo))
            {
                TEmit item = Emit<TEmit>.From(factory);
                // Factories that Emit cannot turn into TEmit come back as null and are skipped, so
                // the sequence may be shorter than the factory list or empty.
                if (item != null)
                {
                    yield return item;
                }
            }
        }
    }
}
