namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Determines that the <see cref="Length"/> of a value must be within a specified range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class LengthInRangeAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="LengthInRangeAttribute"/>.
        /// </summary>
        /// <param name="minimum">The property minimum length. Inclusive.</param>
        /// <param name="maximum">The property maximum length. Inclusive.</param>
        public LengthInRangeAttribute(int minimum, int maximum)
            : base(new LengthInRange() {
                Minimum = minimum, 
                Maximum = maximum 
            })
        {
        }
    }
}
