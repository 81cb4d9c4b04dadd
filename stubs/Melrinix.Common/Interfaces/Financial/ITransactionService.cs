// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System.Collections.Generic;

namespace Melrinix.Common.Interfaces.Financial
{
    public interface ITransactionService
    {
        void ApplyTransactions(IEnumerable<ITransaction> transactions);
        void ApplyTransactions(IDictionary<IAccount, IEnumerable<ITransaction>> accountsTransactions);
        IEnumerable<ITransaction> GetTransactionsByExternalIds(IEnumerable<string> externalIds);
        Dictionary<int, decimal> GetSum(string externalId);
        Dictionary<string, Dictionary<int, decimal>> GetSum(IEnumerable<string> externalIds);
    }
}
