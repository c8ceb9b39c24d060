namespace ValidationAspects.Factories
{
    using System;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that a value is not greater than a nominated maximum
    /// </summary>
    public class Maximum : NumericValidatorFactoryBase
    {
        /// <summary>
        /// Gets/sets the maximum value.
        /// </summary>
        public double Value
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a new validation action.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <param name="compareFunc">A <see cref="Func{T,Double,TResult}"/> to compare <typeparamref name="T"/> to <see cref="Double"/>.</param>
        /// <returns>An <see cref="Action{T,Object}"/>.</returns>
        protected override Action<T, object> GetValidateAction<T>(Func<T, double, int> compareFunc)
        {
            return (T v, object i) =>
            {
                // Only a value strictly above Value fails, so a value equal to the maximum passes.
                // For example, with Value 10, a value of 10 passes and 10.5 throws.
                if (compareFunc(v, Value) > 0)
                {
                    // The value is reported as a boxed T, not as the converted double.
                    throw new ValidateMaximumException(Value, v);
                }
            };
        }
    }
}
