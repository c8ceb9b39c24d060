namespace ValidationAspects
{
    using System;

    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates all non-static publicly visible property values on the constructor, method, property or parameter of an instance type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class ValidateObjectAttribute : ValidatorAttributeBase
    {
        /// <summary>
        /// Initializes an instance of a <see cref="ValidateObjectAttribute"/>.
        /// </summary>
        public ValidateObjectAttribute()
            : base(new ValidateObject())
        {
        }
    }
}
