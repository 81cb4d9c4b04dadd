/*
 * Models an account with per-currency balances and the transactions applied to it. Applying a
 * transaction finds the balance in that transaction's currency by linear search. If there is none,
 * it opens a new balance; otherwise it checks the currency and swaps in the balance returned by
 * that balance's AddAmount or SubtractAmount. Balances can also be added directly, as long as
 * neither their id nor their currency is already present. The mutating members are internal and
 * are reached from outside through the explicit IAccount implementations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Melrinix.Common.Enums;
using Melrinix.Common.Extensions;
using Melrinix.Common.Interfaces.Financial;
using Melrinix.FinanceManagement.Domain.Accounts.Exceptions;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.ValueObjects;
using Melrinix.FinanceManagement.Domain.Shared;
using Melrinix.FinanceManagement.Domain.Shared.Extensions;
using IAccount = Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IAccount;
using IBalance = Melrinix.FinanceManagement.Domain.Accounts.Interfaces.IBalance;
using ITransaction = Melrinix.FinanceManagement.Domain.Accounts.Interfaces.ITransaction;

namespace Melrinix.FinanceManagement.Domain.Accounts.Models
{
    public class Account : BaseModel, IAccount
    {
        private int _accountId;
        private int _mainId;
        private string _name;
        /// <summary>
        /// AddAmount and SubtractAmount open a balance only when no balance matches the currency,
        /// and AddBalance rejects a second one, so these paths never create a duplicate currency
        /// themselves.
        /// </summary>
        private readonly List<IBalance> _balances;
        private readonly List<ITransaction> _transactions;

        public int AccountId
        {
            get => _accountId;
            private set => _accountId = value.GreaterThanOrThrowException(0, nameof(AccountId));
        }

        public int MainId
        {
            get => _mainId;
            private set => _mainId = value.GreaterThanOrThrowException(0, nameof(MainId));
        }

        public string Name
        {
            get => _name;
            private set => _name = value.GetTrimmedOrThrowException(nameof(Name));
        }

        public IReadOnlyList<IBalance> Balances => _balances;

        public IReadOnlyList<ITransaction> Transactions => _transactions;
        /// <summary>
        /// These explicit implementations expose the same lists under the common financial
        /// interfaces, relying on IReadOnlyList covariance.
        /// </summary>
        IReadOnlyList<Melrinix.Common.Interfaces.Financial.IBalance> Melrinix.Common.Interfaces.Financial.IAccount.Balances => Balances;
        IReadOnlyList<Melrinix.Common.Interfaces.Financial.ITransaction> Melrinix.Common.Interfaces.Financial.IAccount.Transactions => Transactions;

        [JsonConstructor]
        public Account(string id, int accountId, int mainId, string name, IEnumerable<IBalance> balances, IEnumerable<ITransaction> transactions)
        {
            // This runs before any assignment, so a null collection fails before the setters apply
            // their own checks to the ids and the name.
            ValidateConstructor(balances, transactions);

            Id= id;
            AccountId= accountId;
            MainId=mainId;
            Name= name;
            // The account owns these lists: the caller's sequences are enumerated once here, and
            // later changes to them are not seen.
            _balances= balances.ToList();
            _transactions= transactions.ToList();
        }

        internal void AddTransactions(IEnumerable<ITransaction> transactions)
        {
            // Null or empty input throws before any balance changes. After that each transaction
            // is applied in order, and if one throws, the ones before it stay applied.
            transactions = transactions.GetNotEmptyOrThrowException();

            foreach (var transaction in transactions)
            {
                AddTransaction(transaction);
            }
        }

        internal void AddTransaction(ITransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction), $"Cannot add a null transaction");

            // A Madeen transaction increases the balance in its currency and any other decreases
            // it. The balance changes before the transaction is recorded, so a throw leaves the
            // transaction list unchanged.
            if (transaction.Madeen)
                AddAmount(transaction.Amount);
            else
                SubtractAmount(transaction.Amount);

            _transactions.Add(transaction);
        }

        internal void AddBalance(IBalance newBalance)
        {
            ValidateNewBalance(newBalance);
            _balances.Add(newBalance);
        }

        /// <summary>
        /// These forward to the internal members so that callers holding IAccount can apply
        /// transactions.
        /// </summary>
        void IAccount.AddTransaction(ITransaction transaction)
        {
            AddTransaction(transaction);
        }

        void IAccount.AddTransactions(IEnumerable<ITransaction> transactions)
        {
            AddTransactions(transactions);
        }

        internal void AddAmount(IAmountObject amount)
        {
            // The balance is looked up by currency. With no match, NewBalanceCreated opens a
            // balance holding the whole amount and the update step is skipped; for example, adding
            // 20 in currency 2 with no balance for 2 creates a balance of 20.
            var balance = _balances.FirstOrDefault(x => x.Amount.CurrencyId == amount.CurrencyId);

            if (NewBalanceCreated(amount, balance))
                return;

            AddAmountToABalance(amount, balance);
        }

        internal void SubtractAmount(IAmountObject amount)
        {
            var balance = _balances.FirstOrDefault(x => x.Amount.CurrencyId == amount.CurrencyId);

            // A missing balance is opened with the negated amount, so subtracting 50 in currency 3
            // with no balance for 3 gives a balance of -50. An existing balance receives the
            // positive amount through SubtractAmountFromABalance.
            if (NewBalanceCreated(new AmountObject(-amount.Amount, amount.CurrencyId), balance))
                return;

            SubtractAmountFromABalance(amount, balance);
        }

        /// <summary>
        /// Returns true only when it added a balance, which tells the caller the amount is already
        /// accounted for. The new balance gets a fresh GUID, the local time for both timestamps and
        /// the New state.
        /// </summary>
        private bool NewBalanceCreated(IAmountObject amount, IBalance balance)
        {
            if (amount == null)
                throw new ArgumentNullException(nameof(amount), "New amount cannot be null");

            if (balance != null)
                return false;

            _balances.Add(new Balance(Guid.NewGuid().ToString(), amount, DateTime.Now, DateTime.Now, AggregateState.New));
            return true;
        }

        internal void AddAmountToABalance(IAmountObject newAmount, string balanceId)
        {
            // An id not found in the list leaves balance null, and the validation in the overload
            // below turns that into an InvalidOperationException.
            balanceId = balanceId.GetGuidOrThrowException(nameof(balanceId));
            var balance = _balances.FirstOrDefault(b => b.Id == balanceId);

            AddAmountToABalance(newAmount, balance);
        }

        internal void AddAmountToABalance(IAmountObject amountToAdd, IBalance balance)
        {
            ValidateBalanceAmountModification(amountToAdd, balance);

            // balance.AddAmount returns the balance to keep, and ReplaceBalance puts it in the old
            // one's place.
            ReplaceBalance(balance, balance.AddAmount(amountToAdd));
        }

        internal void SubtractAmountFromABalance(IAmountObject amountToSubtract, IBalance balance)
        {
            ValidateBalanceAmountModification(amountToSubtract, balance);

            ReplaceBalance(balance, balance.SubtractAmount(amountToSubtract));
        }

        private void ReplaceBalance(IBalance oldBalance, IBalance newBalance)
        {
            // Removing and then appending moves the updated balance to the end, so balance order
            // changes with each update.
            _balances.Remove(oldBalance);
            _balances.Add(newBalance);
        }

        private static void ValidateBalanceAmountModification(IAmountObject amount, IBalance balance)
        {
            if (amount == null)
                throw new ArgumentNullException(nameof(amount), "New amount cannot be null");

            if (balance == null)
                throw new InvalidOperationException("Balance does not exist");

            // Lookups by currency in AddAmount and SubtractAmount already meet this check, but the
            // id-based overload can pass a balance in another currency.
            if (balance.Amount.CurrencyId != amount.CurrencyId)
                throw new DifferentCurrenciesException($"Cannot add amount with currency id of {amount.CurrencyId} to a balance with currency id of {balance.Amount.CurrencyId}");
        }

        private void ValidateNewBalance(IBalance newBalance)
        {
            if (newBalance == null)
                throw new ArgumentNullException(nameof(newBalance), $"Cannot add a null balance");

            foreach (var balance in _balances)
            {
                // Both the id and the currency must be new; the first clash found throws and
                // nothing is added.
                if (balance.Id == newBalance.Id)
                    throw new ArgumentException("Balance with the same Id already exist", nameof(newBalance));

                if (balance.Amount.CurrencyId == newBalance.Amount.CurrencyId)
                    throw new ArgumentException("Balance with the same currency Id already exist", nameof(newBalance));
            }
        }

        private static void ValidateConstructor(IEnumerable<IBalance> balances, IEnumerable<ITransaction> transactions)
        {
            if (balances == null)
                throw new ArgumentNullException(nameof(balances), $"Balances cannot be null");

            if (transactions == null)
                throw new ArgumentNullException(nameof(transactions), $"Transactions cannot be null");
        }
    }
}
