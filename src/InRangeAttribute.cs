namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that the value of a property is within a specified range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class InRangeAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="InRangeAttribute"/>.
        /// </summary>
        /// <param name="minimum">The property minimum value. Inclusive.</param>
        /// <param name="maximum">The property maximum value. Inclusive.</param>
        public InRangeAttribute(double minimum, double maximum)
            :  base(new InRange() {
                Minimum = minimum, 
                Maximum = maximum 
            })
        {
        }
    }
}
