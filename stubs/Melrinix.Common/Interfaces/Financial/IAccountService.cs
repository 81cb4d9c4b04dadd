// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System.Collections.Generic;

namespace Melrinix.Common.Interfaces.Financial
{
    public interface IAccountService
    {
        void Add(IAccount account);
        void Add(IEnumerable<IAccount> accounts);
        void Delete(int mainId, int accountId);
        void Delete(string guid);
        void Delete(IAccount account);
        bool Exists(int mainId, int accountId);
        bool Exists(string guid);
        IAccount Get(int mainId, int accountId);
        IAccount Get(string guid);
        IEnumerable<IAccount> Get(int offset = 0);
        IEnumerable<IAccount> Get(IEnumerable<string> guids);
        IEnumerable<IAccount> GetWithBalances(int offset = 0);
        string GetAccountGuid(int mainId, int accountId);
        IEnumerable<string> GetAccountsGuids(Dictionary<int, int> mainIdAccountIdDict);
        Dictionary<int, string> GetAccountsGuids(IEnumerable<int> accountIds);
        int SaveChanges();
        void Update(IAccount account);
        void Update(IEnumerable<IAccount> accounts);
    }
}
