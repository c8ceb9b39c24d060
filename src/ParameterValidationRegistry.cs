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
    /// Provides services to manage validation on <see cref="ParameterInfo"/>s.
    /// </summary>
    public static class ParameterValidationRegistry
    {
        /// <summary>
        /// Validators are built for the declared parameter type. Only attributes placed directly on
        /// the parameter are read.
        /// </summary>
        private static readonly ValidationRegistry<ParameterInfo> registry = new ValidationRegistry<ParameterInfo>((ParameterInfo pi) => pi.ParameterType, (ParameterInfo pi) => pi.GetCustomAttributes(typeof(ValidatorAttributeBase), false).Cast<ValidatorAttributeBase>().Select(a => a.Factory));

        private static void EnforceCanValidate(ParameterInfo parameterInfo)
        {
            if (!CanValidate(parameterInfo))
            {
                string message = "Validation cannot be applied to parameter [name:{0}] [method:{1}] [type:{2}]. Parameter must not declare the out modifier.";
                // Member is used for both the method name and the declaring type. Constructors are
                // supported as well.
                throw new ValidationException(string.Format(message, parameterInfo.Name, parameterInfo.Member.Name, parameterInfo.Member.DeclaringType));
            }
        }

        /// <summary>
        /// Determines if a parameter can be validated.
        /// </summary>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to assess.</param>
        /// <returns>True if it can be validated.</returns>
        public static bool CanValidate(this ParameterInfo parameterInfo)
        {
            Enforce.IsNotNull(parameterInfo, "parameterInfo");
            // Out parameters are excluded. Ref parameters report IsOut as false and stay
            // validatable.
            return !parameterInfo.IsOut;
        }

        /// <summary>
        /// Clears the validation cache.
        /// </summary>
        /// <remarks>
        /// Will only clear caches already initialised.
        /// </remarks>
        public static void ClearCache()
        {
            // Clears cached entries for all parameters.
            registry.ClearCache();
        }

        /// <summary>
        /// Reverts all previously added validation actions back to those defined by attributes.
        /// </summary>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/>.</param>
        public static void RevertValidation(this ParameterInfo parameterInfo)
        {
            EnforceCanValidate(parameterInfo);
            // Reverts only this parameter back to its attribute-defined validation.
            registry.RevertValidation(parameterInfo);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void ReplaceValidation(this ParameterInfo parameterInfo, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(parameterInfo);
            registry.ReplaceValidation(parameterInfo, factories);
        }

        /// <summary>
        /// Replaces parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void ReplaceValidation<TValue>(this ParameterInfo parameterInfo, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(parameterInfo);
            registry.ReplaceValidation(parameterInfo, validateAction);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to configure.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/> to use.</param>
        public static void AddValidation(this ParameterInfo parameterInfo, IEnumerable<IValidatorFactory> factories)
        {
            EnforceCanValidate(parameterInfo);
            registry.AddValidation(parameterInfo, factories);
        }

        /// <summary>
        /// Augments parameter validation with validation actions.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to configure.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public static void AddValidation<TValue>(this ParameterInfo parameterInfo, Action<TValue, object> validateAction)
        {
            EnforceCanValidate(parameterInfo);
            registry.AddValidation(parameterInfo, validateAction);
        }

        /// <summary>
        /// Gets a cached validator for a parameter.
        /// </summary>
        /// <param name="parameterInfo">The <see cref="ParameterInfo"/> to interrogate.</param>
        /// <returns>A <see cref="IValidator"/>.</returns>
        public static IValidator ResolveValidator(this ParameterInfo parameterInfo)
        {
            EnforceCanValidate(parameterInfo);

            try
            {
                return registry.ResolveValidator(parameterInfo);
            }
            catch (ValidationException ex)
            {
                string message = "Failed to construct validator for [type:{0}] [method:{1}] [parameter:{2}].";
                // The parameter is identified by its type, method and parameter name, and the
                // original exception is kept as the inner exception.
                throw new ValidationException(string.Format(message, parameterInfo.Member.DeclaringType, parameterInfo.Member.Name, parameterInfo.Name), ex);
            }
        }
    }
}
