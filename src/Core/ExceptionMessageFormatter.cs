namespace ValidationAspects.Core
{
    /// <summary>
    /// Provides services to format exception messages.
    /// </summary>
    internal class ExceptionMessageFormatter : IFormatExceptionMessage
    {
    }
}
