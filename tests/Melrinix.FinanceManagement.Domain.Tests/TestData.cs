/*
 * Factory helpers the domain tests share. Each one fills every id with a fresh guid string and
 * every timestamp with DateTime.Now, so objects are always valid and distinct.
 */
using System;
using System.Collections.Generic;
using Melrinix.Common.Enums;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;

namespace Melrinix.FinanceManagement.Domain.Tests
{
    internal static class TestData
    {
        public static string NewId() => Guid.NewGuid().ToString();

        /// <summary>
        /// mainId defaults to 1. Any balances given become the account's starting balances, and the
        /// transaction list starts empty.
        /// </summary>
        public static Account NewAccount(int accountId, int mainId = 1, params IBalance[] balances) =>
            new Account(NewId(), accountId, mainId, "Account " + accountId, balances, new List<ITransaction>());

        public static Balance NewBalance(decimal amount, int currencyId) =>
            new Balance(NewId(), new AmountObject(amount, currencyId), DateTime.Now, DateTime.Now, AggregateState.New);

        /// <summary>
        /// Each transaction gets its own new external id and the type "Invoice", so no two share an
        /// external reference.
        /// </summary>
        public static Transaction NewTransaction(string accountId, decimal amount, int currencyId, bool madeen) =>
            new Transaction(NewId(), accountId, new AmountObject(amount, currencyId), madeen, NewId(), "Invoice", DateTime.Now, AggregateState.New);
    }
}
