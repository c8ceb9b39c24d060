/*
 * Exercises validation that code adds to properties, parameters and methods through the three
 * registries, and the refusals for members that cannot be validated. The constructor clears all
 * three static registry caches, so each test resolves its validators afresh. Recorder and Reject
 * supply minimal validators: Recorder stores the value it sees, and Reject throws only for one
 * string.
 */
namespace ValidationAspects.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;

    using ValidationAspects.Exceptions;
    using ValidationAspects.Factories;
    using ValidationAspects.Sdk;

    using Xunit;

    /// <summary>
    /// Tests code-added validation through the three registries.
    /// </summary>
    public class RegistryTests
    {
        /// <summary>
        /// A type whose members are validated from code.
        /// </summary>
        public class Model
        {
            /// <summary>Gets/sets a name.</summary>
            public string Name { get; set; }

            /// <summary>Gets/sets a code.</summary>
            [MaximumLength(5)]
            public string Code { get; set; }

            /// <summary>Gets/sets a count.</summary>
            public int Count { get; set; }

            /// <summary>Gets nothing; it cannot be set.</summary>
            public string ReadOnly { get { return null; } }

            /// <summary>Does nothing.</summary>
            public void Run(string text, out int result) { result = 0; }

            /// <summary>Does nothing.</summary>
            public static void Static() { }
        }

        /// <summary>
        /// A type with an abstract method.
        /// </summary>
        public abstract class AbstractModel
        {
            /// <summary>Does nothing.</summary>
            public abstract void Run();
        }

        /// <summary>
        /// Records the value it validates.
        /// </summary>
        private class Recorder : IValidator<object>
        {
            /// <summary>
            /// Set by each Invoke call, so a test can read back the exact value that an adapter
            /// passed through.
            /// </summary>
            public object Seen;

            /// <summary>
            /// With T as object, this one method implements both the generic and the non-generic
            /// Invoke, so a Recorder serves as either interface.
            /// </summary>
            public void Invoke(object value, object instance)
            {
                Seen = value;
            }
        }

        public RegistryTests()
        {
            PropertyValidationRegistry.ClearCache();
            ParameterValidationRegistry.ClearCache();
            MethodValidationRegistry.ClearCache();
        }

        /// <summary>
        /// Compares with the string equality operator, so only a value equal to the given text
        /// throws; any other value, including null, passes.
        /// </summary>
        private static Action<string, object> Reject(string bad)
        {
            return (v, i) =>
            {
                if (v == bad)
                    throw new ValidationException("rejected " + v);
            };
        }

        [Fact]
        public void CodeAddedValidationOnAPropertyRunsUntilRevertedClearedOrReplaced()
        {
            PropertyInfo property = typeof(Model).GetProperty("Name");
            Model model = new Model();

            // The added action takes effect on the next resolve; the cache does not need to be
            // cleared first.
            property.AddValidation(Reject("bad"));
            Assert.Throws<ValidationException>(() => property.ResolveValidator().Invoke("bad", model));
            property.ResolveValidator().Invoke("good", model);

            // Reverting drops the added action, so "bad" passes again.
            property.RevertValidation();
            property.ResolveValidator().Invoke("bad", model);

            property.AddValidation(Reject("bad"));
            // Clearing the cache also discards validation added from code, not only the cached
            // validators.
            PropertyValidationRegistry.ClearCache();
            property.ResolveValidator().Invoke("bad", model);

            property.AddValidation(Reject("bad"));
            // Replacing with NoValidation discards the action that was just added, so "bad"
            // passes.
            property.ReplaceValidation(new IValidatorFactory[] { new NoValidation() });
            property.ResolveValidator().Invoke("bad", model);
        }

        [Fact]
        public void CodeAddedValidationOnAParameterAndAMethodsDeclaringType()
        {
            MethodInfo method = typeof(Model).GetMethod("Run");
            ParameterInfo parameter = method.GetParameters()[0];
            Model model = new Model();

            // The first parameter is the string text; a maximum of 2 characters rejects "abc",
            // which has 3.
            parameter.AddValidation(new IValidatorFactory[] { new MaximumLength { Length = 2 } });
            Assert.Throws<ValidateMaximumLengthException>(() => parameter.ResolveValidator().Invoke("abc", model));
            // Replacing with an empty action removes the added MaximumLength factory, so the same
            // value passes.
            parameter.ReplaceValidation<string>((v, i) => { });
            parameter.ResolveValidator().Invoke("abc", model);

            // A method validator receives the instance as its value, typed here as the declaring
            // Model; a new model has a null Name and so fails.
            method.AddValidation<Model>((v, i) =>
            {
                if (v.Name == null)
                    throw new ValidationException("no name");
            });
            Assert.Throws<ValidationException>(() => method.ResolveValidator().Invoke(model, model));
            method.RevertValidation();
            method.ResolveValidator().Invoke(model, model);
        }

        [Fact]
        public void AddedValidationFollowsTheAttributesAndTheFirstFailureStopsThePipeline()
        {
            PropertyInfo property = typeof(Model).GetProperty("Code");
            property.AddValidation<object>((v, i) => { throw new ValidationException("first"); });
            property.AddValidation(Reject("x"));

            // "toolong" has 7 characters, over the attribute's maximum of 5. The length error is
            // reported instead of "first", so the attribute rule runs before the added actions and
            // the first failure ends the run.
            Assert.IsType<ValidateMaximumLengthException>(Record.Exception(() => property.ResolveValidator().Invoke("toolong", null)));
            // "x" passes the length rule, and then the first added action throws, so Reject("x")
            // after it never runs.
            Assert.Equal("first", Record.Exception(() => property.ResolveValidator().Invoke("x", null)).Message);
        }

        [Fact]
        public void WhatCannotBeValidatedIsRefused()
        {
            PropertyInfo getterOnly = typeof(Model).GetProperty("ReadOnly");
            ParameterInfo outParameter = typeof(Model).GetMethod("Run").GetParameters()[1];
            MethodInfo staticMethod = typeof(Model).GetMethod("Static");
            MethodInfo abstractMethod = typeof(AbstractModel).GetMethod("Run");

            Assert.False(getterOnly.CanValidate());
            Assert.False(outParameter.CanValidate());
            Assert.False(staticMethod.CanValidate());
            Assert.False(abstractMethod.CanValidate());
            // Resolving, adding and reverting all refuse such members, and each message gives the
            // reason for that kind of member.
            Assert.StartsWith("Validation cannot be applied to property [name:ReadOnly]", Assert.Throws<ValidationException>(() => getterOnly.ResolveValidator()).Message);
            // The out parameter is refused as soon as validation is added, before any resolve.
            Assert.EndsWith("Parameter must not declare the out modifier.", Assert.Throws<ValidationException>(() => outParameter.AddValidation<int>((v, i) => { })).Message);
            Assert.EndsWith("Method is static or abstract.", Assert.Throws<ValidationException>(() => staticMethod.RevertValidation()).Message);
            Assert.EndsWith("Method is static or abstract.", Assert.Throws<ValidationException>(() => abstractMethod.ResolveValidator()).Message);
        }

        [Fact]
        public void ANarrowingActionFailsToConstructTheValidator()
        {
            PropertyInfo property = typeof(Model).GetProperty("Count");
            // An action typed for string cannot take the int values of Count, so the validator
            // cannot be built. The cast failure arrives as the inner exception of a
            // ValidationException that names the type and the property.
            property.AddValidation<string>((v, i) => { });

            ValidationException ex = Assert.Throws<ValidationException>(() => property.ResolveValidator());
            Assert.Equal(string.Format("Failed to construct validator for [type:{0}] [property:Count].", typeof(Model)), ex.Message);
            Assert.IsType<UnsupportedValidationException>(ex.InnerException);
        }

        [Fact]
        public void AValueOfAnotherTypeIsRefusedAndNullOnlyWhereTheTypeAcceptsIt()
        {
            // These refusals match Cast<T>.From: "text" is not an int, and null fails because
            // default(int) is not null. Name is a string property, so its validator accepts null.
            IValidator count = typeof(Model).GetProperty("Count").ResolveValidator();

            Assert.Throws<UnsupportedValidationException>(() => count.Invoke("text", null));
            Assert.Throws<UnsupportedValidationException>(() => count.Invoke(null, null));
            typeof(Model).GetProperty("Name").ResolveValidator().Invoke(null, null);
        }

        [Fact]
        public void EmitValidationYieldsOnlyTheFactoriesOfTheType()
        {
            PropertyInfo property = typeof(Model).GetProperty("Code");

            // EmitValidation yields only the factories of the requested type: here the single
            // MaximumLength from the attribute, with Length 5. No factory on Code is a NotInRange,
            // so that result is empty.
            Assert.Equal(5, property.EmitValidation<MaximumLength>().Single().Length);
            Assert.Empty(property.EmitValidation<NotInRange>());
        }

        [Fact]
        public void AdaptWidensAndRefusesNullAndNarrowing()
        {
            // Adapt<string, object> lets a validator of object serve string values and passes each
            // value through unchanged. Narrowing a string validator to object values is refused
            // when the adapter is built.
            Recorder recorder = new Recorder();
            Adapt<string, object>.From(recorder).Invoke("text", null);

            Assert.Equal("text", recorder.Seen);
            Assert.Throws<ArgumentNullException>(() => Adapt<string, object>.From(null));
            Assert.Throws<UnsupportedValidationException>(() => Adapt<object, string>.From(new MaximumLength().Create<string>()));
        }
    }
}
