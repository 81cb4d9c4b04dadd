/*
 * Applies batches of transactions to the accounts they name and passes transaction queries on to
 * the account repository. Each ApplyTransactions overload converts its input to domain Transaction
 * objects and ends in the overload that takes Transaction. That overload checks that the batch
 * balances per currency, loads every account involved, appends each account's transactions and
 * hands the accounts to the repository's Update.
 */
using System.Collections.Generic;
using System.Linq;
using Melrinix.Common.Exceptions;
using Melrinix.Common.Interfaces.Financial;
using Melrinix.FinanceManagement.Domain.Accounts.Exceptions;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;

namespace Melrinix.FinanceManagement.Domain.Accounts.Services
{
    public class TransactionService : Melrinix.Common.Interfaces.Financial.ITransactionService
    {
        private readonly IAccountRepo _accountRepo;

        public TransactionService(IAccountRepo accountRepo)
        {
            _accountRepo = accountRepo;
        }

        private static void ValidateTransactions(IEnumerable<Transaction> transactions)
        {
            // Grouping covers the whole batch, not each account. In each currency Madeen amounts
            // count as negative and others as positive, and the sum must be exactly zero; for
            // example, a Madeen 100 and a non-Madeen 100 in currency 1 sum to 0 and pass, while
            // adding another 5 leaves 5 and throws.
            foreach (var currencyTransactions in transactions.GroupBy(t => t.Amount.CurrencyId))
            {
                decimal total = 0;

                foreach (var transaction in currencyTransactions)
                {
                    total += (transaction.Madeen ? -1 : 1) * transaction.Amount.Amount;
                }

                if (total != decimal.Zero)
                {
                    throw new InvalidTransactionException("Invalid transaction collection");
                }
            }
        }

        public void ApplyTransactions(IEnumerable<Transaction> transactions)
        {
            ValidateTransactions(transactions);

            var accountIds = transactions.Select(x => x.AccountId).Distinct().ToArray();
            var accounts = _accountRepo.Get(accountIds).ToList();

            // A count mismatch means some id was not found. The exception carries the last
            // requested id, and no account has been changed yet.
            if (accountIds.Length != accounts.Count)
                throw new NotFoundException(typeof(Account), accountIds.Last(), "One or more accounts were not found");

            foreach (var account in accounts)
            {
                account.AddTransactions(transactions.Where(c => c.AccountId == account.Id));
            }

            _accountRepo.Update(accounts);
        }

        public void ApplyTransactions(IEnumerable<Melrinix.Common.Interfaces.Financial.ITransaction> transactions)
        {
            var domainTransactions = transactions.Select(x => new Transaction(x.Id, x.AccountId, x.Amount, x.Madeen, x.ExternalId, x.ExternalType, x.CreatedAt, x.State));
            ApplyTransactions(domainTransactions);
        }

        public void ApplyTransactions(IDictionary<Melrinix.Common.Interfaces.Financial.IAccount, IEnumerable<Melrinix.Common.Interfaces.Financial.ITransaction>> accountsTransactions)
        {
            // The dictionary keys are not used: every value's transactions are flattened into one
            // batch and validated together.
            ApplyTransactions(accountsTransactions.SelectMany(c => c.Value.Select(x =>new Transaction(x.Id, x.AccountId, x.Amount, x.Madeen, x.ExternalId, x.ExternalType, x.CreatedAt, x.State)).ToList()));
        }

        public IEnumerable<Melrinix.Common.Interfaces.Financial.ITransaction> GetTransactionsByExternalIds(IEnumerable<string> externalIds)
        {
            return _accountRepo.GetTransactionsByExternalIds(externalIds);
        }

        public Dictionary<int, decimal> GetSum(string externalId)
        {
            return _accountRepo.GetTransactionsSum(externalId);
        }

        public Dictionary<string, Dictionary<int, decimal>> GetSum(IEnumerable<string> externalIds)
        {
            return _accountRepo.GetTransactionsSum(externalIds);
        }
    }
}
