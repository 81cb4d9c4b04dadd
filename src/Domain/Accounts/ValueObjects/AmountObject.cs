/*
 * Holds a decimal amount and its currency id as a value object compared by both parts. Only the
 * currency id is checked, so the amount may have any sign, which lets Account open a balance from
 * a negated amount.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Melrinix.Common.Bases;
using Melrinix.Common.Extensions;
using Melrinix.Common.Interfaces.Financial;

namespace Melrinix.FinanceManagement.Domain.Accounts.ValueObjects
{
    public class AmountObject : ValueObject, IAmountObject
    {
        private int _currencyId;

        public decimal Amount { get; private set; }

        public int CurrencyId
        {
            get => _currencyId;
            private set => _currencyId = value.GreaterThanOrThrowException(0, nameof(CurrencyId));
        }


        [JsonConstructor]
        public AmountObject(decimal amount, int currencyId)
        {
            Amount = amount;
            CurrencyId = currencyId;
        }

        protected override IEnumerable<object> GetEqualityComponents()
        {
            yield return CurrencyId;
            yield return Amount;
        }
    }
}
