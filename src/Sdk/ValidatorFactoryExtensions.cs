namespace ValidationAspects.Sdk
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Provides extension methods for <see cref="IValidatorFactory"/>s.
    /// </summary>
    public static class ValidatorFactoryExtensions
    {
        private static readonly MethodInfo createMethod = typeof(IValidatorFactory).GetMethod("Create");

        /// <summary>
        /// Returns a new validator for a type known only at run time.
        /// </summary>
        /// <param name="factory">The <see cref="IValidatorFactory"/> that creates the validator.</param>
        /// <param name="type">The target type.</param>
        /// <returns>An <see cref="IValidator"/>.</returns>
        public static IValidator Create(this IValidatorFactory factory, Type type)
        {
            Enforce.IsNotNull(factory, "factory");
            Enforce.IsNotNull(type, "type");

            // A delegate call, unlike MethodInfo.Invoke, lets an exception from the factory reach
            // the caller unwrapped.
            Func<IValidator> create = (Func<IValidator>)Delegate.CreateDelegate(typeof(Func<IValidator>), factory, createMethod.MakeGenericMethod(type));
            return create();
        }
    }
}
