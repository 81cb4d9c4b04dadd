/*
 * Describes a currency by id, title, exchange rate and culture, and converts amounts between
 * currencies using their rates. Its int Id hides the base string Id, which this constructor never
 * sets.
 */
using System.Globalization;
using System.Text.Json.Serialization;
using Melrinix.Common.Extensions;
using Melrinix.FinanceManagement.Domain.Shared;

namespace Melrinix.FinanceManagement.Domain.Currencies.Models
{
    public class Currency : BaseModel
    {
        private int _id;
        private string _title;
        private decimal _exchangeRate;
        private CultureInfo _culture;

        public new int Id
        {
            get => _id;
            private set => _id = value.GreaterThanOrThrowException(0, nameof(Id));
        }

        public string Title
        {
            get => _title;
            private set => _title = value.GetTrimmedOrThrowException(nameof(Title));
        }

        /// <summary>
        /// Requires a non-null Culture, since the symbol is read from its number format.
        /// </summary>
        public string Notation => _culture.NumberFormat.CurrencySymbol;

        public decimal ExchangeRate
        {
            get => _exchangeRate;
            private set => _exchangeRate = value.GreaterThanOrThrowException(decimal.Zero, nameof(ExchangeRate));
        }

        public CultureInfo Culture
        {
            get => _culture;
            private set => _culture = value;
        }


        [JsonConstructor]
        public Currency(int id, string title, decimal exchangeRate, CultureInfo culture)
        {
            Id = id;
            Title = title;
            Culture = culture;
            ExchangeRate = exchangeRate;
        }

        public decimal ConvertToOtherCurrency(decimal amount, Currency other)
        {
            // Divides by the other currency's rate and multiplies by this one's, so 10 with an
            // other rate of 2 and this rate of 4 gives 10 / 2 * 4 = 20.
            return (amount / other.ExchangeRate) * _exchangeRate;
        }
    }
}
