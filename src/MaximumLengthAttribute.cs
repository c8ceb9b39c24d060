namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Determines that a <see cref="Length"/> of a value must not be greater than a value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class MaximumLengthAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="MaximumLengthAttribute"/>.
        /// </summary>
        /// <param name="length">The maximum length of a value.</param>
        public MaximumLengthAttribute(int length)
            : base(new MaximumLength() {
                Length = length 
            })
        {
        }
    }
}
