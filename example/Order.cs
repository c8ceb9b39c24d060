namespace Example
{
    using ValidationAspects;

    /// <summary>
    /// An order whose properties carry validation rules.
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Gets/sets the quantity.
        /// </summary>
        [InRange(1, 100)]
        public int Quantity { get; set; }

        /// <summary>
        /// Gets/sets the customer's name.
        /// </summary>
        [MaximumLength(10)]
        public string Customer { get; set; }

        /// <summary>
        /// Gets/sets the delivery address.
        /// </summary>
        [ValidateObject]
        public Address Address { get; set; }
    }
}
