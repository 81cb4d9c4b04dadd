/*
 * Exception type for rejected transactions, carrying an optional message and inner exception
 * through the standard Exception constructors without extra state.
 */
using System;

namespace Melrinix.FinanceManagement.Domain.Accounts.Exceptions
{
    public class InvalidTransactionException : Exception
    {
        public InvalidTransactionException()
        {
        }

        public InvalidTransactionException(string message)
            : base(message)
        {
        }

        public InvalidTransactionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
