/*
 * Declares a read-only contract pairing a decimal amount with a currency identifier.
 */
namespace Melrinix.FinanceManagement.Domain.Accounts.Interfaces
{
    public interface IAmountObject
    {
        decimal Amount { get; }
        string CurrencyId { get; }
    }
}
