/*
 * Exposes account operations on the common financial interfaces and carries them out through an
 * IAccountRepo. Incoming common accounts are validated and then rebuilt as domain Account, Balance
 * and Transaction objects before the repository sees them, so the Account constructor's checks run
 * on every add, update and delete. Lookups check their ids or GUID strings and go straight to the
 * repository, whose methods take the account id before the main id. SaveChanges is a separate call
 * and returns the repository's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrinix.Common.Exceptions;
using Melrinix.Common.Extensions;
using Melrinix.Common.Interfaces.Financial;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;

namespace Melrinix.FinanceManagement.Domain.Accounts.Services
{
    public partial class AccountService : Melrinix.Common.Interfaces.Financial.IAccountService
    {
        private readonly IAccountRepo _repo;

        public AccountService(IAccountRepo repo)
        {
            _repo = repo;
        }

        private static void Validate(Melrinix.Common.Interfaces.Financial.IAccount account)
        {
            if (account == null)
                throw new ArgumentNullException(nameof(account), $"{nameof(account)} cannot be null");
        }

        private static void Validate(IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> accounts)
        {
            // An empty collection, or one holding a null account, gets the same
            // ArgumentNullException as a null collection.
            if (accounts == null || !accounts.Any() || accounts.Any(c => c == null))
                throw new ArgumentNullException(nameof(accounts), $"{nameof(accounts)} cannot be null");
        }

        private static void Validate(int mainId, int accountId)
        {
            // Both ids go through the same GreaterThanOrThrowException(0) call that Account
            // applies to AccountId and MainId.
            mainId.GreaterThanOrThrowException(0, nameof(mainId));
            accountId.GreaterThanOrThrowException(0, nameof(accountId));
        }

        private static IEnumerable<Melrinix.FinanceManagement.Domain.Accounts.Interfaces.ITransaction> GetDomainTransactions(IEnumerable<Melrinix.Common.Interfaces.Financial.ITransaction> transactions)
        {
            // This projection is lazy: the Transaction objects are built when the Account
            // constructor calls ToList on the sequence.
            return transactions.Select(x => new Transaction(x.Id, x.AccountId, x.Amount, x.Madeen, x.ExternalId, x.ExternalType, x.CreatedAt, x.State));
        }

        private static IEnumerable<Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IBalance> GetDomainBalances(IEnumerable<Melrinix.Common.Interfaces.Financial.IBalance> balances)
        {
            return balances.Select(x => new Balance(x.Id, x.Amount, x.CreatedAt, x.LastUpdateAt, x.State));
        }

        private static Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IAccount GetDomainAccount(Melrinix.Common.Interfaces.Financial.IAccount account)
        {
            // Copies every field into a new domain Account, whose constructor throws on null
            // balances or transactions and on ids or a name that fail its setters.
            return new Account(account.Id, account.AccountId, account.MainId, account.Name, GetDomainBalances(account.Balances), GetDomainTransactions(account.Transactions));
        }

        private static IEnumerable<Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IAccount> GetDomainAccounts(IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> accounts)
        {
            // The result is lazy: each enumeration builds new Account objects, and an invalid
            // account throws only when the repository enumerates it.
            return accounts.Select(x => GetDomainAccount(x));
        }

        public void Add(Melrinix.Common.Interfaces.Financial.IAccount account)
        {
            Validate(account);
            _repo.Add(GetDomainAccount(account));
        }

        public void Add(IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> accounts)
        {
            Validate(accounts);
            _repo.Add(GetDomainAccounts(accounts));
        }

        public void Delete(int mainId, int accountId)
        {
            Validate(mainId, accountId);

            // Get repeats the id check, and if the repository returns null, the Delete overload
            // below throws ArgumentNullException.
            var account = Get(mainId, accountId);
            Delete(account);
        }

        public void Delete(string guid)
        {
            // The value returned by the GUID check replaces the input before the lookup.
            guid = guid.GetGuidOrThrowException(nameof(guid));
            var account = Get(guid);
            Delete(account);
        }

        public void Delete(Melrinix.Common.Interfaces.Financial.IAccount account)
        {
            Validate(account);
            // The repository receives a rebuilt domain copy, not the object the caller passed.
            _repo.Delete(GetDomainAccount(account));
        }

        public bool Exists(int mainId, int accountId)
        {
            Validate(mainId, accountId);

            // The argument order flips here: the repository takes accountId first, then mainId.
            return _repo.Exists(accountId, mainId);
        }

        public bool Exists(string guid)
        {
            guid = guid.GetGuidOrThrowException(nameof(guid));
            return _repo.Exists(guid);
        }

        public Melrinix.Common.Interfaces.Financial.IAccount Get(int mainId, int accountId)
        {
            Validate(mainId, accountId);

            return _repo.Get(accountId, mainId);
        }

        public Melrinix.Common.Interfaces.Financial.IAccount Get(string guid)
        {
            guid = guid.GetGuidOrThrowException(nameof(guid));
            return _repo.Get(guid);
        }

        public IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> Get(int offset = 0)
        {
            offset = offset.GreaterThanOrThrowException(-1, nameof(offset));
            return _repo.Get(offset);
        }

        public int SaveChanges()
        {
            return _repo.SaveChanges();
        }

        public void Update(Melrinix.Common.Interfaces.Financial.IAccount account)
        {
            Validate(account);
            _repo.Update(GetDomainAccount(account));
        }

        public void Update(IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> accounts)
        {
            Validate(accounts);
            _repo.Update(GetDomainAccounts(accounts));
        }

        public string GetAccountGuid(int mainId, int accountId)
        {
            Validate(mainId, accountId);
            return _repo.GetAccountGuid(accountId, mainId);
        }

        public IEnumerable<string> GetAccountsGuids(Dictionary<int, int> mainIdAccountIdDict)
        {
            // The dictionary goes to the repository exactly as given.
            return _repo.GetAccountsGuids(mainIdAccountIdDict);
        }

        public IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> Get(IEnumerable<string> guids)
        {
            return _repo.Get(guids);
        }

        public Dictionary<int, string> GetAccountsGuids(IEnumerable<int> accountIds)
        {
            // Null and empty are both rejected with ArgumentNullException before the repository is
            // called.
            if (accountIds == null || !accountIds.Any()) 
                throw new ArgumentNullException(nameof(accountIds));

            return _repo.GetAccountsGuids(accountIds);
        }

        public IEnumerable<Melrinix.Common.Interfaces.Financial.IAccount> GetWithBalances(int offset = 0)
        {
            offset = offset.GreaterThanOrThrowException(-1, nameof(offset));
            return _repo.GetWithBalances(offset);
        }
    }

}
