/*
 * Builds two currencies and two accounts, then records one shared external payment of 250 dollars
 * as a madeen transaction on cash and a non-madeen one on bank. It prints each account's balances
 * and a currency conversion. As AccountTests show, a madeen transaction adds to its currency's
 * balance and any other transaction subtracts, so cash ends at 250 and bank at -250, both New.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Melrinix.Common.Enums;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;
using Melrinix.FinanceManagement.Domain.Currencies.Models;

namespace Melrinix.FinanceManagement.Example
{
    public static class Program
    {
        public static void Main()
        {
            // The third argument is the exchange rate; dollar's rate of 1 works as the base. The
            // culture supplies the notation, "$" here and "€" for euro.
            var dollar = new Currency(1, "US Dollar", 1m, new CultureInfo("en-US"));
            var euro = new Currency(2, "Euro", 1.25m, new CultureInfo("fr-FR"));
            IAccount cash = new Account(Guid.NewGuid().ToString(), 1, 1, "Cash", new List<IBalance>(), new List<ITransaction>());
            IAccount bank = new Account(Guid.NewGuid().ToString(), 2, 1, "Bank", new List<IBalance>(), new List<ITransaction>());
            var externalId = Guid.NewGuid().ToString();

            // Both transactions get the same externalId, which ties the two sides of the one
            // deposit together.
            cash.AddTransaction(new Transaction(Guid.NewGuid().ToString(), cash.Id, new AmountObject(250m, dollar.Id), true, externalId, "Deposit", DateTime.Now, AggregateState.New));
            bank.AddTransaction(new Transaction(Guid.NewGuid().ToString(), bank.Id, new AmountObject(250m, dollar.Id), false, externalId, "Deposit", DateTime.Now, AggregateState.New));

            foreach (var account in new[] { cash, bank })
            {
                foreach (var balance in account.Balances)
                    Console.WriteLine($"{account.Name}: {balance.Amount.Amount} in currency {balance.Amount.CurrencyId} ({balance.State})");
            }

            // With rates 1.25 and 1, ValueTests shows this gives 125, so it prints "100 € = 125
            // $".
            Console.WriteLine($"100 {euro.Notation} = {euro.ConvertToOtherCurrency(100m, dollar)} {dollar.Notation}");
        }
    }
}
