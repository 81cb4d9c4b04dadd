/*
 * Tests the value types. AmountObject equality depends on amount and currency. Balance arithmetic
 * returns new balances. Currency takes its notation from its culture, converts amounts, and
 * rejects bad constructor values.
 */
using System;
using System.Globalization;
using Melrinix.Common.Enums;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;
using Melrinix.FinanceManagement.Domain.Currencies.Models;
using Xunit;
using static Melrinix.FinanceManagement.Domain.Tests.TestData;

namespace Melrinix.FinanceManagement.Domain.Tests
{
    public class ValueTests
    {
        [Fact]
        public void AmountObjectsAreEqualByCurrencyAndAmount()
        {
            // Decimal compares by value, so 5m and 5.00m are equal despite their different scale.
            Assert.Equal(new AmountObject(5m, 1), new AmountObject(5.00m, 1));
            Assert.NotEqual(new AmountObject(5m, 1), new AmountObject(5m, 2));
            Assert.NotEqual(new AmountObject(5m, 1), new AmountObject(6m, 1));
            // A currency id of 0 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => new AmountObject(5m, 0));
        }

        [Fact]
        public void BalanceAddsAndSubtractsIntoANewBalanceOfItsCurrencyOnly()
        {
            var balance = NewBalance(100m, 1);

            // AddAmount and SubtractAmount each return a new balance, so added and subtracted both
            // start from 100.
            var added = balance.AddAmount(new AmountObject(25m, 1));
            var subtracted = balance.SubtractAmount(new AmountObject(25m, 1));

            // The new balance keeps the original Id and is marked Updated.
            Assert.Equal((125m, AggregateState.Updated, balance.Id), (added.Amount.Amount, added.State, added.Id));
            Assert.Equal(75m, subtracted.Amount.Amount);
            // The original balance stays at 100 after both operations.
            Assert.Equal(100m, balance.Amount.Amount);
            // Amounts in a different currency are refused with InvalidOperationException, never
            // converted.
            Assert.Throws<InvalidOperationException>(() => balance.AddAmount(new AmountObject(25m, 2)));
            Assert.Throws<InvalidOperationException>(() => balance.SubtractAmount(new AmountObject(25m, 2)));
        }

        [Fact]
        public void CurrencyTakesNotationFromItsCultureAndConverts()
        {
            // The title is trimmed to "US Dollar"; the notation is the culture's currency symbol.
            var dollar = new Currency(1, " US Dollar ", 1m, new CultureInfo("en-US"));
            var euro = new Currency(2, "Euro", 1.25m, new CultureInfo("fr-FR"));

            Assert.Equal(("$", "€", "US Dollar"), (dollar.Notation, euro.Notation, dollar.Title));
            // Euro at rate 1.25 converted to dollar at rate 1: 100 becomes 125.
            Assert.Equal(125m, euro.ConvertToOtherCurrency(100m, dollar));
        }

        [Fact]
        public void CurrencyRejectsBadIdTitleAndNonPositiveExchangeRate()
        {
            var culture = new CultureInfo("en-US");

            Assert.Throws<ArgumentOutOfRangeException>(() => new Currency(0, "Dollar", 1m, culture));
            Assert.Throws<ArgumentException>(() => new Currency(1, " ", 1m, culture));
            // An exchange rate must be greater than zero, so 0 is rejected.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Currency(1, "Dollar", 0m, culture));
        }
    }
}
