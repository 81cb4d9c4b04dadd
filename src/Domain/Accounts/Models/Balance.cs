/*
 * Immutable account balance whose amount, timestamps and aggregate state are set once through the
 * JSON constructor. Arithmetic produces a fresh Balance rather than changing this one. Both
 * operations require the incoming amount to share the balance's currency id.
 */
using Melrinix.Common.Enums;
using Melrinix.Common.Interfaces.Financial;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;
using Melrinix.FinanceManagement.Domain.Shared;
using System;
using System.Text.Json.Serialization;
using IBalance = Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IBalance;

namespace Melrinix.FinanceManagement.Domain.Accounts.Models
{
    public class Balance : BaseModel, IBalance
    {
        public IAmountObject Amount { get; private set; }
        public DateTime CreatedAt { get; private set; }
        public DateTime LastUpdateAt { get; private set; }
        public AggregateState State { get; private set; }
        /// <summary>
        /// System.Text.Json binds parameters to properties by name, so the parameter names must
        /// keep matching the property names.
        /// </summary>
        [JsonConstructor]
        public Balance(string id, IAmountObject amount, DateTime createdAt, DateTime lastUpdateAt, AggregateState state) =>
            (Id, Amount, CreatedAt, LastUpdateAt, State) = (id, amount, createdAt, lastUpdateAt, state);
        public IBalance AddAmount(IAmountObject amountToAdd)
        {
            if (amountToAdd.CurrencyId != Amount.CurrencyId)
            {
                throw new InvalidOperationException("currencies do not match");
            }
            // Keeps Id and CreatedAt, stamps LastUpdateAt with local DateTime.Now and marks the
            // state Updated. For example, 100 plus 25 yields a new balance of 125 while this
            // instance stays at 100.
            return new Balance(Id, new AmountObject(Amount.Amount + amountToAdd.Amount, Amount.CurrencyId), CreatedAt, DateTime.Now, AggregateState.Updated);
        }
        public IBalance SubtractAmount(IAmountObject amountToSubtract)
        {
            if (amountToSubtract.CurrencyId != Amount.CurrencyId)
            {
                throw new InvalidOperationException("currencies do not match");
            }
            // No lower bound is applied, so 10 minus 25 yields a balance of -15.
            return new Balance(Id, new AmountObject(Amount.Amount - amountToSubtract.Amount, Amount.CurrencyId), CreatedAt, DateTime.Now, AggregateState.Updated);
        }
    }
}
