namespace ValidationAspects.Factories
{
    using System;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that a value is within a nominated range.
    /// </summary>
    public class InRange : NumericValidatorFactoryBase
    {
        /// <summary>
        /// Gets/sets the range minimum. Inclusive.
        /// </summary>
        public double Minimum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the range maximum. Inclusive.
        /// </summary>
        public double Maximum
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
                if (compareFunc(v, Minimum) < 0 || compareFunc(v, Maximum) > 0)
                {
                    throw new ValidateInRangeException(Minimum, Maximum, v);
                }
            };
        }
    }
}
