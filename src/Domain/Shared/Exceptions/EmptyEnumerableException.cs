/*
 * Raised by GetNotEmptyOrThrowException when a collection has no items; the three constructors
 * pass the message and inner exception on to Exception.
 */
using System;

namespace Melrinix.FinanceManagement.Domain.Shared.Exceptions
{
    public class EmptyEnumerableException : Exception
    {
        public EmptyEnumerableException()
        {
        }

        public EmptyEnumerableException(string message)
            : base(message)
        {
        }

        public EmptyEnumerableException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
