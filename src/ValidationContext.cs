namespace ValidationAspects
{
    using System;
    using System.Reflection;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Represents the context of a validation operation.
    /// </summary>
    public class ValidationContext
    {
        private readonly object _instance;
        private readonly Type _type;
        private readonly PropertyInfo _property;
        private readonly MethodBase _method;
        private readonly ParameterInfo _parameter;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationContext"/>.
        /// </summary>
        /// <param name="instance">The instance on which the exception occurred.</param>
        /// <param name="type">The non-null <see cref="Type"/> on which validation occurred.</param>
        /// <param name="property">An optional <see cref="PropertyInfo"/> on which validation occurred.</param>
        /// <param name="method">An optional <see cref="MethodBase"/> on which validation occurred.</param>
        /// <param name="parameter">An optional <see cref="ParameterInfo"/> on which validation occurred.</param>
        public ValidationContext(object instance, Type type, PropertyInfo property, MethodBase method, ParameterInfo parameter)
        {
            // Only type is required. Instance, property, method and parameter can all be null,
            // depending on what was validated.
            Enforce.IsNotNull(type, "type");

            // References are stored as given. Later changes to the instance show through Instance.
            _instance = instance;
            _type = type;
            _property = property;
            _method = method;
            _parameter = parameter;
        }

        /// <summary>
        /// Gets the instance of a type on which validation occurred.
        /// </summary>
        public object Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Gets a <see cref="Type"/> on which validation occurred.
        /// </summary>
        public Type Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Gets a <see cref="PropertyInfo"/> on which validation occurred.
        /// </summary>
        public PropertyInfo Property
        {
            get
            {
                return _property;
            }
        }

        /// <summary>
        /// Gets a <see cref="MethodBase"/> on which validation occurred.
        /// </summary>
        public MethodBase Method
        {
            get
            {
                return _method;
            }
        }

        /// <summary>
        /// Gets a <see cref="ParameterInfo"/> on which validation occurred.
        /// </summary>
        public ParameterInfo Parameter
        {
            get
            {
                return _parameter;
            }
        }
    }
}
