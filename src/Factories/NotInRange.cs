namespace ValidationAspects.Factories
{
    using System;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Sdk;

    /// <summary>
    /// Validates that a value is not within a nominated range.
    /// </summary>
    public class NotInRange : NumericValidatorFactoryBase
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
                // Both bounds are inclusive, so a value equal to Minimum or to Maximum is
                // rejected. For example, with a range of 1 to 5, the values 1 and 5 fail while 0.9
                // passes.
                if (compareFunc(v, Minimum) >= 0 && compareFunc(v, Maximum) <= 0)
                {
                    throw new ValidateNotInRangeException(Minimum, Maximum, v);
                }
            };
        }

        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public override IValidator<T> Create<T>()
        {
            // The range is checked when the validator is created, not when a value is validated.
            // Equal bounds are also rejected, so Minimum 3 with Maximum 3 throws.
            if (Minimum >= Maximum)
            {
                throw new ArgumentOutOfRangeException("Minimum", string.Format("Range minimum must be less than maximum [value:{0}].", Maximum));
            }

            return base.Create<T>();
        }
    }
}
