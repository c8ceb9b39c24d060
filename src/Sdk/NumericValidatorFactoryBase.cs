namespace ValidationAspects.Sdk
{
    using System;

    using ValidationAspects.Core;
    using ValidationAspects.Exceptions;

    /// <summary>
    /// Provides the base for factories of validators of numeric values.
    /// </summary>
    public abstract class NumericValidatorFactoryBase : IValidatorFactory
    {
        private static readonly Type[] numericTypes = new Type[]
        {
            typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(int), typeof(uint),
            typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal)
        };

        /// <summary>
        /// Returns a new validator.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <returns>An <see cref="IValidator{T}"/>.</returns>
        public virtual IValidator<T> Create<T>()
        {
            if (Array.IndexOf(numericTypes, typeof(T)) < 0)
            {
                string message = "Numeric validation cannot be applied to [type:{0}].";
                throw new UnsupportedValidationException(string.Format(message, typeof(T)));
            }

            // The sign of the value compared with the double.
            return new Validator<T>(GetValidateAction<T>((T v, double d) => Convert.ToDouble(v).CompareTo(d)));
        }

        /// <summary>
        /// Returns a new validation action.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <param name="compareFunc">A <see cref="Func{T,Double,TResult}"/> to compare <typeparamref name="T"/> to <see cref="Double"/>.</param>
        /// <returns>An <see cref="Action{T,Object}"/>.</returns>
        protected abstract Action<T, object> GetValidateAction<T>(Func<T, double, int> compareFunc);
    }
}
