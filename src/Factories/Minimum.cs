namespace ValidationAspects.Factories
{
    using System;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that a value is not less than a nominated minimum.
    /// </summary>
    public class Minimum : NumericValidatorFactoryBase
    {
        /// <summary>
        /// Gets/sets the minimum value.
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
                if (compareFunc(v, Value) < 0)
                {
                    throw new ValidateMinimumException(Value, v);
                }
            };
        }
    }
}
