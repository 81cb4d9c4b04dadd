// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System.Collections.Generic;

namespace Melrinix.Common.Interfaces.Financial
{
    public interface IAccount
    {
        string Id { get; }
        int AccountId { get; }
        int MainId { get; }
        string Name { get; }
        IReadOnlyList<IBalance> Balances { get; }
        IReadOnlyList<ITransaction> Transactions { get; }
    }
}
