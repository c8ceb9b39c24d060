namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Determines that a value must not be less than a value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class MinimumAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="MinimumAttribute"/>.
        /// </summary>
        /// <param name="value">The value that a value must not be less than.</param>
        public MinimumAttribute(double value)
            : base(new Minimum() {
                Value = value
            })
        {
        }
    }
}
