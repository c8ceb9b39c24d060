namespace ValidationAspects.Sdk
{
    /// <summary>
    /// Provides services to emit validation as a type.
    /// </summary>
    /// <typeparam name="TEmit">The type to emit.</typeparam>
    public static class Emit<TEmit> where TEmit : class
    {
        /// <summary>
        /// Returns a factory as a <typeparamref name="TEmit"/>.
        /// </summary>
        /// <param name="factory">The <see cref="IValidatorFactory"/> to emit.</param>
        /// <returns>The factory as a <typeparamref name="TEmit"/>, or null when it is not one.</returns>
        public static TEmit From(IValidatorFactory factory)
        {
            return factory as TEmit;
        }
    }
}
