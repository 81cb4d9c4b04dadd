/*
 * Exception type for operations that combine amounts in different currencies; it adds no state and
 * only forwards a message and inner exception to the base Exception.
 */
using System;

namespace Melrinix.FinanceManagement.Domain.Accounts.Exceptions
{
    public class DifferentCurrenciesException : Exception
    {
        public DifferentCurrenciesException()
        {
        }

        public DifferentCurrenciesException(string message)
            : base(message)
        {
        }

        public DifferentCurrenciesException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
