namespace ValidationAspects.Core
{
    using System.Linq;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services to create validators that run a pipeline of <see cref="IValidatorFactory"/>s.
    /// </summary>
    internal class ValidatorPipeline : IValidatorFactory
    {
        private readonly IValidatorFactory[] _factories;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidatorPipeline"/>.
        /// </summary>
        /// <param name="factories">The pipeline of <see cref="IValidatorFactory"/>s.</param>
        public ValidatorPipeline(IValidatorFactory[] factories)
        {
            Enforce.IsNotNull(factories, "factories");

            _factories = factories;
        }

        /// <summary>
        /// Returns a new validator that runs each factory's validator in pipeline order.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public IValidator<T> Create<T>()
        {
            IValidator<T>[] validators = _factories.Select(f => f.Create<T>()).ToArray();

            // The first failure propagates. An empty pipeline accepts every value.
            return new Validator<T>((T v, object i) =>
            {
                foreach (IValidator<T> validator in validators)
                {
                    validator.Invoke(v, i);
                }
            });
        }
    }
}
