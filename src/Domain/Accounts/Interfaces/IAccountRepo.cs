/*
 * Persistence contract for domain accounts that extends the generic repository. It adds lookups by
 * string guid, by account id, by main id, or by combinations of both, plus transaction queries
 * keyed by external id. Several lookups return null-annotated results, so callers must handle a
 * missing account or guid.
 */
using System.Collections.Generic;
using Melrinix.Common.Enums;
using Melrinix.FinanceManagement.Domain.Shared;

#nullable enable
namespace Melrinix.FinanceManagement.Domain.Accounts.Interfaces
{
    public interface IAccountRepo : IRepo<IAccount>
    {
        IEnumerable<IAccount> Get(IEnumerable<string> ids);
        IEnumerable<IAccount> GetByAccountId(int accountId);
        IEnumerable<IAccount> GetByMainId(int mainId);
        IEnumerable<IAccount> Get(Dictionary<int, int> accountIdMainId);
        IAccount? Get(int accountId, int mainId);
        string? GetAccountGuid(int accountId, int mainId);
        IEnumerable<string> GetAccountsGuids(Dictionary<int, int> mainIdAccountIdDict);
        Dictionary<int, string> GetAccountsGuids(IEnumerable<int> accountIds);
        bool Exists(int accountId, int mainId);
        bool Exists(string guid);
        IEnumerable<ITransaction> GetTransactionsByExternalIds(IEnumerable<string> externalIds);
        Dictionary<int, decimal> GetTransactionsSum(string externalId);
        /// <summary>
        /// Batch form of the sum query above, with one inner dictionary per external id.
        /// </summary>
        Dictionary<string, Dictionary<int, decimal>> GetTransactionsSum(IEnumerable<string> externalIds);
        void Update(string accountsJson);

        IEnumerable<IAccount> GetWithBalances(int offset);
    }
}
