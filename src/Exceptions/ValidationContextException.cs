namespace ValidationAspects.Exceptions
{
    using System.Collections.Generic;
    using System.Linq;

    using ValidationAspects.Sdk;

    /// <summary>
    /// Provides services for exceptions that hold the exceptions raised within a validation context.
    /// </summary>
    public class ValidationContextException : ValidationException
    {
        private readonly ValidationException[] _exceptions;
        private ValidationContext _context;

        /// <summary>
        /// Initializes an instance of a <see cref="ValidationContextException"/>.
        /// </summary>
        /// <param name="exceptions">The <see cref="ValidationException"/>s raised within the context.</param>
        public ValidationContextException(IEnumerable<ValidationException> exceptions)
        {
            Enforce.IsNotNull(exceptions, "exceptions");

            _exceptions = exceptions.ToArray();
        }

        /// <summary>
        /// Gets the <see cref="ValidationException"/>s raised within the context.
        /// </summary>
        public IEnumerable<ValidationException> Exceptions
        {
            get
            {
                return _exceptions;
            }
        }

        /// <summary>
        /// Gets the <see cref="ValidationContext"/> in which the exceptions were raised.
        /// </summary>
        public ValidationContext Context
        {
            get
            {
                return _context;
            }
        }

        /// <summary>
        /// Gets the messages of the exceptions, in order.
        /// </summary>
        public override IEnumerable<string> Messages
        {
            get
            {
                return _exceptions.SelectMany(e => e.Messages);
            }
        }

        /// <summary>
        /// Sets the <see cref="ValidationContext"/> in which the exceptions were raised.
        /// </summary>
        /// <param name="context">The <see cref="ValidationContext"/>.</param>
        public void SetContext(ValidationContext context)
        {
            _context = context;
        }
    }
}
