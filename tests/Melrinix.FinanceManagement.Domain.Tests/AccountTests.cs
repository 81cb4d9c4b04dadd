/*
 * Tests the Account aggregate through its IAccount interface. One test checks how transactions
 * change per-currency balances; the other checks rejection of null or empty transaction input and
 * of bad constructor values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrinix.Common.Enums;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;
using Melrinix.FinanceManagement.Domain.Shared.Exceptions;
using Xunit;
using static Melrinix.FinanceManagement.Domain.Tests.TestData;

namespace Melrinix.FinanceManagement.Domain.Tests
{
    public class AccountTests
    {
        [Fact]
        public void AddTransactions_AddsMadeenSubtractsOthersPerCurrency()
        {
            // Trace: currency 1 starts at 100, gains madeen 30 and loses 50, giving 80 and state
            // Updated. Currency 2 has no balance yet, so a new one starts at -20 and is New.
            // Currency 3 is created at +10, also New.
            IAccount account = NewAccount(1, 1, NewBalance(100m, 1));

            account.AddTransactions(new[]
            {
                NewTransaction(account.Id, 30m, 1, true),
                NewTransaction(account.Id, 50m, 1, false),
                NewTransaction(account.Id, 20m, 2, false),
                NewTransaction(account.Id, 10m, 3, true)
            });

            var balances = account.Balances.ToDictionary(b => b.Amount.CurrencyId);
            Assert.Equal(3, balances.Count);
            Assert.Equal((80m, AggregateState.Updated), (balances[1].Amount.Amount, balances[1].State));
            Assert.Equal((-20m, AggregateState.New), (balances[2].Amount.Amount, balances[2].State));
            Assert.Equal((10m, AggregateState.New), (balances[3].Amount.Amount, balances[3].State));
            // Every transaction is kept, whichever balance it changed.
            Assert.Equal(4, account.Transactions.Count);
        }

        [Fact]
        public void AccountRejectsNullOrEmptyTransactionsAndBadConstructorValues()
        {
            IAccount account = NewAccount(1);
            var none = new List<ITransaction>();

            Assert.Throws<ArgumentNullException>(() => account.AddTransaction(null));
            // An empty list is a separate case from null and throws its own
            // EmptyEnumerableException.
            Assert.Throws<EmptyEnumerableException>(() => account.AddTransactions(none));
            // The Id must parse as a guid; AccountId and MainId must be above zero; a
            // whitespace-only name counts as empty.
            Assert.Throws<ArgumentException>(() => new Account("not a guid", 1, 1, "Cash", new List<IBalance>(), none));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Account(NewId(), 0, 1, "Cash", new List<IBalance>(), none));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Account(NewId(), 1, 0, "Cash", new List<IBalance>(), none));
            Assert.Throws<ArgumentException>(() => new Account(NewId(), 1, 1, " ", new List<IBalance>(), none));
        }
    }
}
