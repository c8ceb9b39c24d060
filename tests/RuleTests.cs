/*
 * Checks the built-in numeric and length rules at their boundaries on properties and parameters,
 * rules added from code, refusals of rules on types they cannot measure, and replaceable exception
 * messages. Check and CheckParameter resolve the validator for each call and return the thrown
 * exception, or null on success, so each assertion reads as a pass or a typed failure.
 */
namespace ValidationAspects.Tests
{
    using System;
    using System.Reflection;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    using Xunit;

    /// <summary>
    /// Tests the numeric and length rules and their exceptions.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// A type whose properties carry the rules.
        /// </summary>
        public class Rules
        {
            /// <summary>Gets/sets a rank.</summary>
            [InRange(1, 10)]
            public int Rank { get; set; }

            /// <summary>Gets/sets a balance.</summary>
            [Minimum(0)]
            public decimal Balance { get; set; }

            /// <summary>Gets/sets a ratio.</summary>
            [LessThan(5)]
            public double Ratio { get; set; }

            /// <summary>Gets/sets a code.</summary>
            [MaximumLength(3)]
            public string Code { get; set; }

            /// <summary>Gets/sets items.</summary>
            [LengthInRange(2, 4)]
            public int[] Items { get; set; }

            /// <summary>Gets/sets an amount.</summary>
            public double Amount { get; set; }

            /// <summary>Gets/sets a rule on a type it cannot measure.</summary>
            [InRange(1, 10)]
            public string Text { get; set; }

            /// <summary>Gets/sets a rule on a type it cannot measure.</summary>
            [MaximumLength(3)]
            public int Number { get; set; }

            /// <summary>Does nothing.</summary>
            public void Call([LessThan(10)] int limit, [MaximumLength(2)] string code, [Minimum(1)] long count) { }
        }

        /// <summary>
        /// One test adds validation to Amount from code; clearing the static property cache before
        /// each test keeps that validation from reaching other tests.
        /// </summary>
        public RuleTests()
        {
            PropertyValidationRegistry.ClearCache();
        }

        /// <summary>
        /// Record.Exception returns null when nothing is thrown, so Assert.Null means the value
        /// passed. The instance is null because the rules shown here ignore it.
        /// </summary>
        private static Exception Check(string property, object value)
        {
            return Record.Exception(() => typeof(Rules).GetProperty(property).ResolveValidator().Invoke(value, null));
        }

        private static Exception CheckParameter(int position, object value)
        {
            return Record.Exception(() => typeof(Rules).GetMethod("Call").GetParameters()[position].ResolveValidator().Invoke(value, null));
        }

        [Fact]
        public void EachAttributePassesGoodValuesAndRefusesBadOnesAtItsBoundaries()
        {
            // InRange includes both ends: 1 and 10 pass, while 11 and 0 fail.
            Assert.Null(Check("Rank", 1));
            Assert.Null(Check("Rank", 10));
            Assert.Equal("Value must be within the range 1 to 10. Value is 11.", Assert.IsType<ValidateInRangeException>(Check("Rank", 11)).Message);
            Assert.IsType<ValidateInRangeException>(Check("Rank", 0));

            Assert.Null(Check("Balance", 0m));
            // Minimum compares through double: -0.5m converts to -0.5, and CompareTo against 0
            // gives a negative result, so the exception is thrown; 0m compares equal and passes.
            Assert.Equal("Value must not be less than 0. Value is -0.5.", Assert.IsType<ValidateMinimumException>(Check("Balance", -0.5m)).Message);

            Assert.Null(Check("Ratio", 4.9));
            // LessThan is strict: 5.0 equals the limit and fails, while 4.9 passes.
            Assert.Equal("Value must be less than 5. Value is 5.", Assert.IsType<ValidateLessThanException>(Check("Ratio", 5.0)).Message);

            Assert.Null(Check("Code", "abc"));
            // MaximumLength lets null pass because it has no length; "abcd" has 4 characters, over
            // the maximum of 3.
            Assert.Null(Check("Code", null));
            Assert.Equal("Length must not be greater than 3. Value is abcd.", Assert.IsType<ValidateMaximumLengthException>(Check("Code", "abcd")).Message);

            Assert.Null(Check("Items", new[] { 1, 2 }));
            Assert.Null(Check("Items", new[] { 1, 2, 3, 4 }));
            Assert.Null(Check("Items", null));
            Assert.IsType<ValidateLengthInRangeException>(Check("Items", new[] { 1 }));
            // Arrays of 2 and 4 items pass at the range ends; the failing array appears in the
            // message by its type name rather than its items.
            Assert.Equal("Length must be within the range 2 to 4. Value is System.Int32[].", Assert.IsType<ValidateLengthInRangeException>(Check("Items", new[] { 1, 2, 3, 4, 5 })).Message);
        }

        [Fact]
        public void AttributesOnParametersAreApplied()
        {
            // Parameter attributes apply just as property attributes do: 10 equals the LessThan
            // limit and fails, and 0L is below the minimum of 1.
            Assert.Null(CheckParameter(0, 9));
            Assert.IsType<ValidateLessThanException>(CheckParameter(0, 10));
            Assert.Null(CheckParameter(1, "ab"));
            Assert.IsType<ValidateMaximumLengthException>(CheckParameter(1, "abc"));
            Assert.Null(CheckParameter(2, 1L));
            Assert.IsType<ValidateMinimumException>(CheckParameter(2, 0L));
        }

        [Fact]
        public void MaximumAndNotInRangeAddedFromCode()
        {
            PropertyInfo amount = typeof(Rules).GetProperty("Amount");

            // Maximum includes its limit: 10.0 passes and 10.5 fails.
            amount.AddValidation(new IValidatorFactory[] { new Maximum { Value = 10 } });
            Assert.Null(Check("Amount", 10.0));
            Assert.Equal("Value must not be greater than 10. Value is 10.5.", Assert.IsType<ValidateMaximumException>(Check("Amount", 10.5)).Message);

            // NotInRange rejects both ends of 1 to 5, while 0.9 lies outside the range and passes.
            amount.ReplaceValidation(new IValidatorFactory[] { new NotInRange { Minimum = 1, Maximum = 5 } });
            Assert.IsType<ValidateNotInRangeException>(Check("Amount", 1.0));
            Assert.IsType<ValidateNotInRangeException>(Check("Amount", 5.0));
            Assert.Null(Check("Amount", 0.9));

            amount.ReplaceValidation(new IValidatorFactory[] { new NotInRange { Minimum = 3, Maximum = 3 } });
            // A range whose ends are equal is accepted when the factory is configured and refused
            // only when the validator is built.
            Assert.Throws<ArgumentOutOfRangeException>(() => amount.ResolveValidator());
        }

        [Fact]
        public void ARuleOnATypeItCannotMeasureFailsToConstruct()
        {
            foreach (string property in new[] { "Text", "Number" })
            {
                // MaximumLength's Create accepts only strings and arrays, so the int property
                // fails, and the string property fails the numeric rule. Resolving wraps each
                // UnsupportedValidationException in a ValidationException.
                ValidationException ex = Assert.Throws<ValidationException>(() => typeof(Rules).GetProperty(property).ResolveValidator());
                Assert.StartsWith("Failed to construct validator for", ex.Message);
                Assert.IsType<UnsupportedValidationException>(ex.InnerException);
            }
        }

        [Fact]
        public void MessageFormatsCanBeSetAndReset()
        {
            try
            {
                // MessageFormat is static, so the finally block resets it even if the assertion
                // fails.
                ValidateLessThanException.MessageFormat = e => "limit " + e.Limit;
                Assert.Equal("limit 5", new ValidateLessThanException(5, 7).Message);
            }
            finally
            {
                ValidateLessThanException.ResetMessageFormat();
            }

            // After the reset the default text returns. The regex message uses the Name set on the
            // exception, not the pattern.
            Assert.Equal("Value must be less than 5. Value is 7.", new ValidateLessThanException(5, 7).Message);
            Assert.Equal("Value abc is not a valid code.", new ValidateMatchesRegexException("^[0-9]+$", "abc") { Name = "code" }.Message);
            Assert.Equal("Value must not be equal to 3.", new ValidateNotEqualException(3).Message);
        }
    }
}
