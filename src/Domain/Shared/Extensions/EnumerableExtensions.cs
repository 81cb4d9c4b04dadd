/*
 * Guards a sequence against null and empty input and returns it unchanged, so callers enumerate it
 * again and a lazy sequence is evaluated a second time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrinix.FinanceManagement.Domain.Shared.Exceptions;

namespace Melrinix.FinanceManagement.Domain.Shared.Extensions
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> GetNotEmptyOrThrowException<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null) throw new ArgumentNullException(nameof(enumerable), "Cannot add null");
            if (!enumerable.Any()) throw new EmptyEnumerableException("Empty collection?");

            return enumerable;
        }
    }
}
