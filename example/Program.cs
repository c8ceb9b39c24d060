namespace Example
{
    using System;

    using ValidationAspects;

    /// <summary>
    /// Validates an order built from the command line: QUANTITY CUSTOMER CITY.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Builds the order, validates it and prints the result.
        /// </summary>
        /// <param name="args">The quantity, the customer and the city.</param>
        /// <returns>0 when the order is valid, else 1.</returns>
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: QUANTITY CUSTOMER CITY");
                return 2;
            }

            Order order = new Order { Quantity = int.Parse(args[0]), Customer = args[1], Address = new Address { City = args[2] } };
            ValidationResult result = order.Validate();

            Console.WriteLine("IsValid: {0}", result.IsValid);
            foreach (string message in result.Messages)
            {
                Console.WriteLine(message);
            }

            return result.IsValid ? 0 : 1;
        }
    }
}
