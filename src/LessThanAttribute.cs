namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Determines that a value must be less than a value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class LessThanAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="LessThanAttribute"/>.
        /// </summary>
        /// <param name="value">The value that a value must be less than.</param>
        public LessThanAttribute(double value)
            : base(new LessThan() {
                Value = value 
            })
        {
        }
    }
}
