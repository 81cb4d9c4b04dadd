/*
 * Currency repository built on the generic contract, adding a lookup by integer id whose result
 * may be null.
 */
using Melrinix.FinanceManagement.Domain.Currencies.Models;
using Melrinix.FinanceManagement.Domain.Shared;

#nullable enable
namespace Melrinix.FinanceManagement.Domain.Currencies.Interfaces
{
    public interface ICurrencyRepo : IRepo<Currency>
    {
        Currency? GetCurrency(int id);
    }
}
