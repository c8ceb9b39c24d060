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
    /// Provides services to manage validation on <see cref="MethodBase"/>s.
    /// </summary>
    public static class MethodValidationRegistry
    {
        /// <summary>
        /// Unlike properties and parameters, methods are keyed by DeclaringType, so the validator
        /// works on the declaring type rather than on a parameter type. Only attributes declared
        /// directly on the method are read.
        /// </summary>
        private static readonly ValidationRegistry<MethodBase> registry = new ValidationRegistry<MethodBase>((MethodBase m) => m.DeclaringType, (MethodBase m) => m.GetCustomAttributes(typeof(ValidatorAttributeBase), false).Cast<ValidatorAttributeBase>().Select(a => a.Factory));

        private static void EnforceCanValidate(MethodBase methodBase)
        {
            if (!CanValidate(methodBase))
            {
                string message = "Object Validation cannot be applied to [method:{0}] [type:{1}]. Method is static or abstract.";
                // The method is formatted with its ToString output, which includes its signature.
                throw new ValidationException(string.Format(message, methodBase, methodBase.DeclaringType));
            }
        }

        /// <summary>
        /// Determines if a method can be validated.
        /// </summary>
        /// <param name="methodBase">The <see cref="MethodBase"/> to assess.</param>
        /// <returns>True if it can be validated.</returns>
        public static bool CanValidate(this MethodBase methodBase)
        {
            Enforce.IsNotNull(methodBase, "methodBase");
            // Object validation needs an instance, so static methods are excluded. Abstract
            // methods are excluded because they have no body.
            return !methodBase.IsStatic && !methodBase.IsAbstract;
        }

        /// <summary>
        /// Clears the validation cache.
        /// </summary>
        /// <remarks>
        /// Will only clear caches already initialised.
        /// </remarks>
        public static void ClearCache()
        {
            // Clears cached entries for all methods.
            registry.ClearCache();
        }

        /// <summary>
        /// Reverts all previously added validation actions back to those defined by attributes.
        /// </summary>
        /// <param name="methodBase">The <see cref="MethodBase"/>.</param>
        public static void RevertValidation(this MethodBase methodBase)
        {
            EnforceCanValidate(methodBase);
            registry.RevertValidation(methodBase);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <param name="methodBase">The <see cref="MethodBase"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void ReplaceValidation(this MethodBase methodBase, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(methodBase);
            // Any ValidationException from the shared registry passes through without the method
            // context that ResolveValidator adds.
            registry.ReplaceValidation(methodBase, factories);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="methodBase">The <see cref="MethodBase"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void ReplaceValidation<TValue>(this MethodBase methodBase, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(methodBase);
            registry.ReplaceValidation(methodBase, validateAction);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <param name="methodBase">The <see cref="MethodBase"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void AddValidation(this MethodBase methodBase, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(methodBase);
            registry.AddValidation(methodBase, factories);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="methodBase">The <see cref="MethodBase"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void AddValidation<TValue>(this MethodBase methodBase, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(methodBase);
            registry.AddValidation(methodBase, validateAction);
        }

        /// <summary>
        /// Gets a cached validator for a method.
        /// </summary>
        /// <param name="methodBase">The <see cref="MethodBase"/> to interrogate.</param>
        /// <returns>A <see cref="IValidator"/>.</returns>
        public static IValidator ResolveValidator(this MethodBase methodBase)
        {
            // Rejects static or abstract methods before the lookup, so the catch below only sees
            // failures in building the validator.
            EnforceCanValidate(methodBase);

            try
            {
                return registry.ResolveValidator(methodBase);
            }
            catch (ValidationException ex)
            {
                string message = "Failed to construct validator for [type:{0}] [method:{1}].";
                // Only the method name is reported here, so overloads cannot be told apart in this
                // message, unlike in the message of EnforceCanValidate.
                throw new ValidationException(string.Format(message, methodBase.DeclaringType, methodBase.Name), ex);
            }
        }
    }
}
