/*
 * Account transaction record whose values are set once through the JSON constructor. The
 * constructor's tuple assignment goes through the property setters, so the account id, external id
 * and external type pass through extension helpers while the object is built. An exception from a
 * helper aborts construction. Only CreatedAt stays publicly settable afterwards.
 */
using Melrinix.Common.Enums;
using Melrinix.Common.Extensions;
using Melrinix.Common.Interfaces.Financial;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;
using Melrinix.FinanceManagement.Domain.Shared;
using System;
using System.Text.Json.Serialization;
using ITransaction = Melrinix.FinanceManagement.Domain.Accounts.Interfaces.ITransaction;

namespace Melrinix.FinanceManagement.Domain.Accounts.Models
{
    public class Transaction : BaseModel, ITransaction
    {
        /// <summary>
        /// Backing fields let the private setters run the helpers below before storing a value.
        /// </summary>
        private string _accountId;
        private string _externalId;
        private string _externalType;

        public string AccountId
        {
            get
            {
                return _accountId;
            }
            private set
            {
                // The helper receives the property name, and whatever it returns is what gets
                // stored.
                _accountId = value.GetGuidOrThrowException(nameof(AccountId));
            }
        }
        public string ExternalId
        {
            get
            {
                return _externalId;
            }
            private set
            {
                _externalId = value.GetGuidOrThrowException(nameof(ExternalId));
            }
        }
        public string ExternalType
        {
            get
            {
                return _externalType;
            }
            private set
            {
                // External type goes through the trimming helper instead of the guid one.
                _externalType = value.GetTrimmedOrThrowException(nameof(ExternalType));
            }
        }
        public bool Madeen { get; private set; }
        /// <summary>
        /// Public setter, so this timestamp can change after construction.
        /// </summary>
        public DateTime CreatedAt { get; set; }
        public AggregateState State { get; private set; }
        public IAmountObject Amount { get; private set; }
        [JsonConstructor]
        public Transaction(string id, string accountId, IAmountObject amount, bool madeen, string externalId, string externalType, DateTime createdAt, AggregateState state) =>
            (Id, AccountId, Amount, Madeen, ExternalId, ExternalType, CreatedAt, State)
            = (id, accountId, amount, madeen, externalId, externalType, createdAt, state);
    }
}
