/*
 * Checks that validating an Order runs the rules declared on its settable public properties,
 * follows into an Address marked with ValidateObject, and reports failures inside context
 * exceptions. Each test starts from an order that passes and breaks one rule. The last test turns
 * state validation off through the static ValidationSettings, then restores both modes in a
 * finally block so that other tests see them both set again.
 */
namespace ValidationAspects.Tests
{
    using System;
    using System.Linq;

    using ValidationAspects.Exceptions;

    using Xunit;

    /// <summary>
    /// Tests object validation.
    /// </summary>
    public class ObjectValidationTests
    {
        /// <summary>
        /// A nested object.
        /// </summary>
        public class Address
        {
            /// <summary>Gets/sets a city.</summary>
            [LengthInRange(2, 20)]
            public string City { get; set; }
        }

        /// <summary>
        /// An object with rules and a nested object.
        /// </summary>
        public class Order
        {
            /// <summary>Initializes an order.</summary>
            [ValidateObject]
            public Order() { }

            /// <summary>Gets/sets a quantity.</summary>
            [InRange(1, 100)]
            public int Quantity { get; set; }

            /// <summary>Gets/sets a customer.</summary>
            [MaximumLength(5)]
            public string Customer { get; set; }

            /// <summary>Gets/sets an address.</summary>
            [ValidateObject]
            public Address Address { get; set; }

            /// <summary>Gets a total; it cannot be set, so it is not validated.</summary>
            public int Total { get { throw new InvalidOperationException(); } }

            /// <summary>Does nothing.</summary>
            [ValidateObject]
            public void Ship([ValidateObject] Address to) { }
        }

        /// <summary>
        /// Returns an order that passes every rule: quantity 1 is the lower bound of 1 to 100,
        /// "Ann" has 3 of at most 5 characters, and "Oslo" has 4 characters, within 2 to 20.
        /// </summary>
        private static Order Valid()
        {
            return new Order { Quantity = 1, Customer = "Ann", Address = new Address { City = "Oslo" } };
        }

        [Fact]
        public void AValidObjectIsValid()
        {
            // The Total getter throws, so this pass also shows that object validation skips a
            // property that cannot be validated before it would read the value.
            ValidationResult result = Valid().Validate();

            Assert.True(result.IsValid);
            Assert.Empty(result.Messages);
            // Null passed to the static entry point is an argument error, while the ValidateObject
            // validator itself lets a null value pass.
            Assert.Throws<ArgumentNullException>(() => ObjectValidation.Validate(null));
        }

        [Fact]
        public void AnInvalidObjectReportsEachFailingPropertyInItsContext()
        {
            Order order = Valid();
            // Quantity 0 is below the range 1 to 100, and "Annabel" has 7 characters against a
            // maximum of 5, so two properties fail while Address stays valid.
            order.Quantity = 0;
            order.Customer = "Annabel";

            ValidationResult result = order.Validate();

            Assert.False(result.IsValid);
            Assert.Equal(new[] { "Value must be within the range 1 to 100. Value is 0.", "Length must not be greater than 5. Value is Annabel." }, result.Messages);
            ValidationContextException ex = Assert.IsType<ValidationContextException>(result.ValidationException);
            // The outer context holds the validated order itself, with no property, as
            // ValidateObject sets it once all properties have been checked.
            Assert.Same(order, ex.Context.Instance);
            Assert.Equal(new[] { "Quantity", "Customer" }, ex.Exceptions.Cast<ValidationContextException>().Select(e => e.Context.Property.Name));
        }

        [Fact]
        public void ANestedObjectsFailuresFailItsParent()
        {
            Order order = Valid();
            // A one-letter city breaks the 2 to 20 rule; because Order's Address property carries
            // ValidateObject, the nested failure makes the order fail too.
            order.Address.City = "X";

            ValidationResult result = order.Validate();

            Assert.False(result.IsValid);
            Assert.Contains("Length must be within the range 2 to 20. Value is X.", result.Messages);
        }

        [Fact]
        public void ValidateObjectOnAMethodAndAParameter()
        {
            Order order = Valid();
            Address address = new Address { City = "X" };
            System.Reflection.MethodInfo ship = typeof(Order).GetMethod("Ship");

            // The method validator receives the order itself as its value, so it validates the
            // order's state, which is still valid here.
            MethodValidationRegistry.ResolveValidator(ship).Invoke(order, order);
            ParameterValidationRegistry.ResolveValidator(ship.GetParameters()[0]).Invoke(new Address { City = "Rome" }, order);
            // The one-letter city fails the 2 to 20 rule, so the parameter validator throws,
            // whereas "Rome" with 4 characters passed above.
            Assert.Throws<ValidationContextException>(() => ParameterValidationRegistry.ResolveValidator(ship.GetParameters()[0]).Invoke(address, order));
            // Putting the invalid address on the order makes the order's own state invalid, so the
            // method validator and the constructor validator, which both validate the order, now
            // fail.
            order.Address = address;
            Assert.Throws<ValidationContextException>(() => MethodValidationRegistry.ResolveValidator(ship).Invoke(order, order));
            Assert.Throws<ValidationContextException>(() => MethodValidationRegistry.ResolveValidator(typeof(Order).GetConstructor(Type.EmptyTypes)).Invoke(order, order));
        }

        [Fact]
        public void WithoutStateValidationAnInvalidObjectIsValid()
        {
            Order order = Valid();
            order.Quantity = 0;

            try
            {
                // Quantity 0 would fail, but with only interception validation set the
                // StateValidation bit is clear, and ValidateObject returns before it reads any
                // property.
                ValidationSettings.PropertyValidation = PropertyValidationMode.InterceptionValidation;
                Assert.True(order.Validate().IsValid);
            }
            finally
            {
                // The setting is static, so both modes are restored even when the assertion
                // throws.
                ValidationSettings.PropertyValidation = PropertyValidationMode.InterceptionValidation | PropertyValidationMode.StateValidation;
            }

            // The same order fails once state validation is back on, so the earlier pass came from
            // the setting and not from the order.
            Assert.False(order.Validate().IsValid);
        }
    }
}
