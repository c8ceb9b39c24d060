namespace ValidationAspects.Exceptions
{
    using System;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions raised during object validation.
    /// </summary>
    public class ValidateObjectException : ValidationException
    {
        /// <summary>
        /// Gets/sets the function that formats the exception message.
        /// </summary>
        public static Func<ValidateObjectException, string> MessageFormat
        {
            get;
            set;
        }

        static ValidateObjectException()
        {
            // Installs the default formatter before first use.
            ResetMessageFormat();
        }

        /// <summary>
        /// Initializes an instance of a <see cref="ValidateObjectException"/> for the specified object.
        /// </summary>
        /// <param name="instance">The object that failed validation.</param>
        public ValidateObjectException(object instance)
        {
            // The object is required because the default message calls GetType on it.
            Enforce.IsNotNull(instance, "instance");

            this.Object = instance;
        }

        /// <summary>
        /// Resets the exception message format to the default.
        /// </summary>
        public static void ResetMessageFormat()
        {
            MessageFormat = (ValidateObjectException e) =>
            {
                // A custom formatter may use e.Object freely. The constructor guarantees it is not
                // null.
                return string.Format("Object [type:{0}] failed validation.", e.Object.GetType());
            };
        }

        /// <summary>
        /// Gets the exception message.
        /// </summary>
        public override string Message
        {
            get
            {
                return MessageFormat(this);
            }
        }

        /// <summary>
        /// Gets the object that failed validation.
        /// </summary>
        public object Object
        {
            get;
            private set;
        }
    }
}
