namespace ValidationAspects.Core
{
    using System.Collections.Generic;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to cache <see cref="IValidator"/>s and <see cref="IValidatorFactory"/>s.
    /// </summary>
    /// <typeparam name="T">The key by which to identify <see cref="IValidator"/>s and <see cref="IValidatorFactory"/>s.</typeparam>
    internal class ValidatorCache<T> where T : class
    {
        /// <summary>
        /// The two maps share keys. The lookup relies on the keys' own equality, and this class
        /// does not lock them against concurrent use.
        /// </summary>
        private readonly Dictionary<T, IValidator> _validators = new Dictionary<T, IValidator>();
        private readonly Dictionary<T, IValidatorFactory[]> _factories = new Dictionary<T, IValidatorFactory[]>();

        /// <summary>
        /// Gets a cached <see cref="IValidator"/>.
        /// </summary>
        /// <param name="key">The key that identifies the <see cref="IValidator"/>.</param>
        /// <returns>A <see cref="IValidator"/> with a matching id.</returns>
        public IValidator GetValidator(T key)
        {
            Enforce.IsNotNull(key, "key");

            IValidator validator;
            // A miss returns null rather than throwing, and callers treat null as "not built yet".
            if (!_validators.TryGetValue(key, out validator))
                return null;

            return validator;
        }

        /// <summary>
        /// Caches the instance of a created <see cref="IValidator"/>.
        /// </summary>
        /// <param name="key">The key that identifies the <see cref="IValidator"/>.</param>
        /// <param name="validator">The <see cref="IValidator"/> to cache.</param>
        public void SetValidator(T key, IValidator validator)
        {
            Enforce.IsNotNull(key, "key");
            Enforce.IsNotNull(validator, "validator");

            // Setting a validator overwrites any existing entry for the same key without checking
            // it.
            _validators[key] = validator;
        }

        /// <summary>
        /// Gets a cached pipeline of <see cref="IValidatorFactory"/>s.
        /// </summary>
        /// <param name="key">The key that identifies the <see cref="IValidatorFactory"/>.</param>
        /// <returns>A pipeline of <see cref="IValidatorFactory"/>s that has a matching id.</returns>
        public IValidatorFactory[] GetFactories(T key)
        {
            Enforce.IsNotNull(key, "key");

            IValidatorFactory[] factories;
            // A miss returns null. An empty array is a valid cached pipeline and is distinct from
            // null.
            if (!_factories.TryGetValue(key, out factories))
                return null;

            // The stored array itself is returned, so changes made by a caller alter the cache.
            return factories;
        }

        /// <summary>
        /// Caches an instance of a pipeline of instances of <see cref="IValidatorFactory"/>.
        /// </summary>
        /// <param name="key">The key that identifies the pipeline.</param>
        /// <param name="factories">The pipeline of <see cref="IValidatorFactory"/>s to cache.</param>
        public void SetFactories(T key, IValidatorFactory[] factories)
        {
            Enforce.IsNotNull(key, "key");
            Enforce.IsNotNull(factories, "factories");

            // Keep the validator consistent with the factories.
            _factories[key] = factories;
            // Removing the validator forces a rebuild from the new pipeline on the next resolve,
            // so a stale validator can never outlive its factories.
            _validators.Remove(key);
        }

        /// <summary>
        /// Clears all cache entries.
        /// </summary>
        public void Clear()
        {
            _factories.Clear();
            _validators.Clear();
        }

        /// <summary>
        /// Clears all cache entries under the specified key.
        /// </summary>
        /// <param name="key">The key that identifies the <see cref="IValidatorFactory"/>s and/or <see cref="IValidator"/> to remove.</param>
        public void Clear(T key)
        {
            Enforce.IsNotNull(key, "key");

            _factories.Remove(key);
            _validators.Remove(key);
        }
    }
}
