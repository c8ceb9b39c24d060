namespace ValidationAspects.Sdk
{
    using System;

    /// <summary>
    /// Provides the base for attributes that declare validation.
    /// </summary>
    public abstract class ValidatorAttributeBase : Attribute
    {
        private readonly IValidatorFactory _factory;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidatorAttributeBase"/>.
        /// </summary>
        /// <param name="factory">The <see cref="IValidatorFactory"/> that creates the validator.</param>
        protected ValidatorAttributeBase(IValidatorFactory factory)
        {
            Enforce.IsNotNull(factory, "factory");

            _factory = factory;
        }

        /// <summary>
        /// Gets the <see cref="IValidatorFactory"/> that creates the validator.
        /// </summary>
        public IValidatorFactory Factory
        {
            get
            {
                return _factory;
            }
        }
    }
}
