namespace ValidationAspects.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to store, build and resolve the validation of keys.
    /// </summary>
    /// <typeparam name="T">The key by which to identify validation.</typeparam>
    internal class ValidationRegistry<T> where T : class
    {
        private readonly ValidatorCache<T> _cache = new ValidatorCache<T>();
        private readonly Func<T, Type> _getValidatedType;
        private readonly Func<T, IEnumerable<IValidatorFactory>> _getAttributeFactories;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationRegistry{T}"/>.
        /// </summary>
        /// <param name="getValidatedType">Returns the type of value that a key validates.</param>
        /// <param name="getAttributeFactories">Returns the factories of the attributes on a key.</param>
        public ValidationRegistry(Func<T, Type> getValidatedType, Func<T, IEnumerable<IValidatorFactory>> getAttributeFactories)
        {
            Enforce.IsNotNull(getValidatedType, "getValidatedType");
            Enforce.IsNotNull(getAttributeFactories, "getAttributeFactories");

            _getValidatedType = getValidatedType;
            _getAttributeFactories = getAttributeFactories;
        }

        /// <summary>
        /// Gets the pipeline of <see cref="IValidatorFactory"/>s of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The cached pipeline, else the factories of the key's attributes.</returns>
        public IValidatorFactory[] GetFactories(T key)
        {
            IValidatorFactory[] factories = _cache.GetFactories(key);
            if (factories == null)
            {
                factories = _getAttributeFactories(key).ToArray();
                _cache.SetFactories(key, factories);
            }

            return factories;
        }

        /// <summary>
        /// Appends factories to the pipeline of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/>s to append.</param>
        public void AddValidation(T key, IEnumerable<IValidatorFactory> factories)
        {
            Enforce.IsNotNull(factories, "factories");

            _cache.SetFactories(key, GetFactories(key).Concat(factories).ToArray());
        }

        /// <summary>
        /// Appends a validation action to the pipeline of a key.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public void AddValidation<TValue>(T key, Action<TValue, object> validateAction)
        {
            AddValidation(key, new IValidatorFactory[] { new ActionValidatorFactory<TValue>(validateAction) });
        }

        /// <summary>
        /// Replaces the pipeline of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="factories">The <see cref="IValidatorFactory"/>s to use.</param>
        public void ReplaceValidation(T key, IEnumerable<IValidatorFactory> factories)
        {
            Enforce.IsNotNull(factories, "factories");

            _cache.SetFactories(key, factories.ToArray());
        }

        /// <summary>
        /// Replaces the pipeline of a key with a validation action.
        /// </summary>
        /// <typeparam name="TValue">The type of value to validate.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="validateAction">The validation action that will perform the validation. May include instance.</param>
        public void ReplaceValidation<TValue>(T key, Action<TValue, object> validateAction)
        {
            ReplaceValidation(key, new IValidatorFactory[] { new ActionValidatorFactory<TValue>(validateAction) });
        }

        /// <summary>
        /// Drops the entries of a key, so that its attributes rule again.
        /// </summary>
        /// <param name="key">The key.</param>
        public void RevertValidation(T key)
        {
            _cache.Clear(key);
        }

        /// <summary>
        /// Drops all entries.
        /// </summary>
        public void ClearCache()
        {
            _cache.Clear();
        }

        /// <summary>
        /// Gets the validator of a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The cached <see cref="IValidator"/>, else one built from the key's pipeline.</returns>
        public IValidator ResolveValidator(T key)
        {
            IValidator validator = _cache.GetValidator(key);
            if (validator == null)
            {
                validator = new ValidatorPipeline(GetFactories(key)).Create(_getValidatedType(key));
                _cache.SetValidator(key, validator);
            }

            return validator;
        }
    }
}
