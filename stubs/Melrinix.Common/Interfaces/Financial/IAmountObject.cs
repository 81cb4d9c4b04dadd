// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
namespace Melrinix.Common.Interfaces.Financial
{
    public interface IAmountObject
    {
        decimal Amount { get; }
        int CurrencyId { get; }
    }
}
