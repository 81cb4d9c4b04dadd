// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System;

namespace Melrinix.Common.Extensions
{
    public static class ValidationExtensions
    {
        public static T GreaterThanOrThrowException<T>(this T value, T limit, string name) where T : IComparable<T>
        {
            if (value.CompareTo(limit) <= 0)
                throw new ArgumentOutOfRangeException(name, value, $"{name} must be greater than {limit}");

            return value;
        }

        public static string GetTrimmedOrThrowException(this string value, string name)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentException($"{name} cannot be empty", name);

            return value.Trim();
        }

        public static string GetGuidOrThrowException(this string value, string name)
        {
            if (!Guid.TryParse(value, out _))
                throw new ArgumentException($"{name} must be a guid", name);

            return value;
        }
    }
}
