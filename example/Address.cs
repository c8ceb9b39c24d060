namespace Example
{
    using ValidationAspects;

    /// <summary>
    /// An address, validated as part of an order.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Gets/sets the city.
        /// </summary>
        [LengthInRange(2, 20)]
        public string City { get; set; }
    }
}
