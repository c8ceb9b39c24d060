namespace ValidationAspects
{
    /// <summary>
    /// Represents the configuration of exception messages.
    /// </summary>
    public interface IFormatExceptionMessage
    {
    }
}
