/*
 * Generic repository contract for domain types, with single and batch add and update, string-id
 * lookup, offset paging and an explicit save step.
 */
using System.Collections.Generic;

#nullable enable
namespace Melrinix.FinanceManagement.Domain.Shared
{
    public interface IRepo<T>
    {
        void Add(T t);
        void Add(IEnumerable<T> t);
        T? Get(string id);
        IEnumerable<T> Get(int offset = 0);
        void Update(T t);
        void Update(IEnumerable<T> t);
        void Delete(T t);
        int SaveChanges();
    }
}
